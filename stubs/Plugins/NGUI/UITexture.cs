// Stand-in for the NGUI plugin: a texture widget.
public class UITexture : UIWidget
{
    public UnityEngine.Texture mainTexture;
}
