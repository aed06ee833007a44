// Stand-in for the Unity engine: Animation, legacy clip playback (no clips here).
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public bool Play()
        {
            return false;
        }
    }
}
