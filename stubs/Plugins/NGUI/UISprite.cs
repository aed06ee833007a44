// Stand-in for the NGUI plugin: a sprite widget holding the name of the sprite it shows.
using UnityEngine;

public class UISprite : UIWidget
{
    public string spriteName;

    public void SetSpritePicture(string name)
    {
        spriteName = name;
    }

    public void SetWidgetScale(float scale)
    {
        cachedTransform.localScale = Vector3.one * scale;
    }
}
