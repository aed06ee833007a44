// Stand-in for the Unity engine: Behaviour, a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool isEnabled = true;

        internal bool awakened;

        internal bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (awakened && !destroyed && gameObject.activeInHierarchy)
                {
                    EngineLoop.Send(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        internal bool IsRunning
        {
            get { return awakened && isEnabled && !destroyed && gameObject.activeInHierarchy; }
        }

        internal void CopyStateFrom(Behaviour original)
        {
            isEnabled = original.isEnabled;
            awakened = false;
            started = false;
        }
    }
}
