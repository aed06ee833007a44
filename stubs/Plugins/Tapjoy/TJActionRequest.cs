// Stand-in for the Tapjoy SDK: a purchase or reward request made by placement content.
namespace TapjoyUnity
{
    public class TJActionRequest
    {
    }
}
