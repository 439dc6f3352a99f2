// Stand-in for bl_HUDText (Lovatto's HUD text): the component type UGuiManager keeps as its HUD root; the game calls none of its members.
using UnityEngine;

public class bl_HUDText : MonoBehaviour
{
}
