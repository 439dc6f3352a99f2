/*
 * Holds the num and name Text references that EntityTextMaker returns for each spawned copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class EntityTextItem : MonoBehaviour {

    public Text num;

    public Text name;

}
