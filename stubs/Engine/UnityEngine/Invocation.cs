// Stand-in for the Unity engine: a pending MonoBehaviour.Invoke call (internal).
namespace UnityEngine
{
    internal sealed class Invocation
    {
        internal readonly MonoBehaviour owner;

        internal readonly string methodName;

        internal readonly double dueAt;

        internal Invocation(MonoBehaviour owner, string methodName, double dueAt)
        {
            this.owner = owner;
            this.methodName = methodName;
            this.dueAt = dueAt;
        }
    }
}
