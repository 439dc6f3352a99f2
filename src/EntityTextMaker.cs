/*
 * Singleton spawner that clones itemModel under its own transform, places the clone at an owner's
 * world position and returns its EntityTextItem.
 */
using UnityEngine;

public class EntityTextMaker : MonoBehaviour {

    public GameObject itemModel;

    public static EntityTextMaker _instance;

    public static EntityTextMaker Instance {
        get { return _instance; }
    }

    void Awake()
    {
        // The last instance to wake replaces any earlier one, and Instance stays null until some
        // Awake has run.
        _instance = this;
    }

    public EntityTextItem GetTextItem(GameObject owner)
    {
        GameObject item = GameObject.Instantiate(itemModel);
        item.transform.SetParent(gameObject.transform);
        item.transform.position = owner.transform.position;
        item.SetActive(true);

        // Returns null when itemModel carries no EntityTextItem component.
        return item.GetComponent<EntityTextItem>();
    }
}
