// Stand-in for the Anima2D plugin: a sprite mesh holding the name of the sprite it shows.
using UnityEngine;

public class SpriteMesh : MonoBehaviour
{
    public string SpriteName { get; private set; }

    public void SetSprite(string name)
    {
        SpriteName = name;
    }
}
