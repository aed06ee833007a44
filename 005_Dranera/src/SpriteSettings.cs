/// <summary>
/// A sprite name with the scale it is shown at.
/// </summary>
public class SpriteSettings
{
    public SpriteSettings(string name, float dimensionsScale)
    {
        Name = name;
        DimensionsScale = dimensionsScale;
    }

    public string Name { get; private set; }

    public float DimensionsScale { get; private set; }
}
