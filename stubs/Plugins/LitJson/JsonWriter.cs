// Stand-in for the LitJson library: the JSON writer, named by the client's LitJson copy.
namespace LitJson
{
    public class JsonWriter
    {
    }
}
