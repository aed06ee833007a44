// Stand-in for the NGUI plugin: the base of components that handle widget events (buttons, bars).
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
