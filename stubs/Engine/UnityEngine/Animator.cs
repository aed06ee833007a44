// Stand-in for the Unity engine: Animator, the animation state machine (nothing animates, so parameters stay 0).
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>
        /// A stable hash of the name (FNV-1a).
        /// </summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in name)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return (int)hash;
            }
        }

        public float GetFloat(int id)
        {
            return 0f;
        }
    }
}
