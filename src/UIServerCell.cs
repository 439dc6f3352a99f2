/*
 * One server entry in the selection list, with a Toggle on the same object. InitData labels it
 * from column 1 of Config.ServerList. SelectServerCell turns it on only when the broadcast index
 * matches its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIServerCell : UIBase
{
    Toggle toggle;
    public Text name;

    int _index;

    // Use this for initialization
    void Awake()
    {
        toggle = gameObject.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener((isOn) =>
        {
            OnValueChanged(isOn, gameObject);
        });
    }

    void OnEnable()
    {
        On("SelectServerCell", SelectedState);
    }

    void OnDisable()
    {
        Off("SelectServerCell", SelectedState);
    }

    public void InitData(int index)
    {
        _index = index;
        name.text = Config.ServerList[index, 1];
    }

    void OnValueChanged(bool isOn, GameObject sender)
    {
        // Only turning on emits. Setting isOn in SelectedState fires onValueChanged when the value
        // changes, and this is how a restored index reaches UISelectServer.Selected.
        if (isOn)                       
        {
            EventDispatcher.Instance.Emit("SelectServer", _index);
        }                               
    }

    void SelectedState(params object[] args)
    {
        int index = (int)args[0];
        toggle.isOn = index == _index;
    }
}
