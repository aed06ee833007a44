// Stand-in for the Unity engine: WaitForEndOfFrame, a coroutine wait until the end of the current frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame
    {
    }
}
