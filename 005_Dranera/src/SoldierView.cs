/*
 * Holds a soldier's data and the helmet bone and head renderer for it.
 */
using UnityEngine;

public class SoldierView : MonoBehaviour
{
    public SoldierData SoldierData { get; set; }

    public Transform helmetBone;

    public Renderer headRenderer;
}
