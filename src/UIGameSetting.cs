/*
 * Settings panel bound to ClientConfig. Awake sets slider ranges and loads current values, and
 * each handler writes its change straight into ClientConfig and marks the panel dirty. Close hides
 * the panel and, only if something changed since it was enabled, saves the config and emits
 * GameSettingChanged.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏设置面板
/// </summary>
public class UIGameSetting : UIBase
{
    public Slider dragSpeedSlider;
    public Text dragSpeedText;
    public Slider dragInertiaSlider;
    public Text dragInertiaText;
    public Toggle musicToggle;
    public Toggle soundToggle;
    public Toggle attackLineToggle;
    public bool isSettingChanged;

    private float _minDragSpeed = 0.1f;     //拖拽速度最小值
    private float _maxDragSpeed = 1;        //拖拽速度最大值
    private float _minScreenInertia = 0.1f; //惯性的最小值
    private float _maxScreenInertia = 1;    //惯性的最大值
    
    void Awake()
    {
        dragSpeedSlider.minValue = _minDragSpeed;
        dragSpeedSlider.maxValue = _maxDragSpeed;
        dragSpeedSlider.value = ClientConfig.ScreenDragSpeed;
        // Shown as a truncated percentage: 0.456 becomes 45.
        dragSpeedText.text = ((int)(ClientConfig.ScreenDragSpeed * 100)).ToString();
        // The value is set before the listener is added, so loading the stored value does not call
        // onChangeDragSpeed.
        dragSpeedSlider.onValueChanged.AddListener(onChangeDragSpeed);

        dragInertiaSlider.minValue = _minScreenInertia;
        dragInertiaSlider.maxValue = _maxScreenInertia;
        dragInertiaSlider.value = ClientConfig.ScreenInertia;
        dragInertiaText.text = ((int)(ClientConfig.ScreenInertia * 100)).ToString();
        dragInertiaSlider.onValueChanged.AddListener(onChangeScreenInertia);

        musicToggle.isOn = ClientConfig.IsMusicOn;
        soundToggle.isOn = ClientConfig.IsSoundOn;
        attackLineToggle.isOn = ClientConfig.IsAttackLineOn;
    }

    void OnEnable()
    {
        // On activation this runs after Awake, so any flag set while Awake initialised the
        // controls is cleared.
        isSettingChanged = false;
    }

    public void onChangeDragSpeed(float value)
    {
        ClientConfig.ScreenDragSpeed = value;
        dragSpeedText.text = ((int)(value * 100)).ToString();
        isSettingChanged = true;
    }

    public void onChangeScreenInertia(float value)
    {
        ClientConfig.ScreenInertia = value;
        dragInertiaText.text = ((int)(value * 100)).ToString();
        isSettingChanged = true;
    }

    public void onClickMusicToggle(bool bSelected)
    {
        ClientConfig.IsMusicOn = bSelected;
        isSettingChanged = true;
    }

    public void onClickSoundToggle(bool bSelected)
    {
        ClientConfig.IsSoundOn = bSelected;
        isSettingChanged = true;
    }

    public void onClickAttackToggle(bool bSelected)
    {
        ClientConfig.IsAttackLineOn = bSelected;
        isSettingChanged = true;
    }

    public void Close()
    {    
        gameObject.SetActive(false);
        // The hide happens even when nothing changed; only saving and the event depend on the
        // flag.
        if (isSettingChanged)
        {
            ClientConfig.Save();
            EventDispatcher.Instance.Emit("GameSettingChanged");
        }
    }

    void Update()
    {

    }

}
