// Stand-in for the TextMeshPro plugin: the extents of a text line, named by the client's TMPro copy.
namespace TMPro
{
    public struct Extents
    {
    }
}
