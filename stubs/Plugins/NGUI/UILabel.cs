// Stand-in for the NGUI plugin: a text widget holding its text and effect settings.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Outline
    }

    public enum Overflow
    {
        ShrinkContent
    }

    public string text = string.Empty;

    public Effect effectStyle;

    public Vector2 effectDistance;

    public Overflow overflowMethod;
}
