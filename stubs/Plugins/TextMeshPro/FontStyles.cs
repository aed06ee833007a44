// Stand-in for the TextMeshPro plugin: the font style flags, named by the client's TMPro copy.
namespace TMPro
{
    [System.Flags]
    public enum FontStyles
    {
    }
}
