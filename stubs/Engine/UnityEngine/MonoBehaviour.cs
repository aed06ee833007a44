// Stand-in for the Unity engine: MonoBehaviour, the base of scripts (lifecycle by reflection, coroutines, Invoke).
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine at once up to its first yield; the frame loop resumes it. Refused (null) on an
        /// inactive GameObject, as in the engine.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Start(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = EngineLoop.FindMethod(GetType(), methodName, 0);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Start((IEnumerator)method.Invoke(this, null), methodName);
        }

        private Coroutine Start(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine, methodName);
            EngineLoop.Coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        /// <summary>
        /// Stops the coroutines of this script that were started by this method name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            EngineLoop.StopCoroutines(this, methodName);
        }

        public void StopAllCoroutines()
        {
            EngineLoop.StopCoroutines(this, null);
        }

        /// <summary>
        /// Calls the named method after the delay in game seconds, even if the script is disabled.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            EngineLoop.Invocations.Add(new Invocation(this, methodName, Time.now + time));
        }
    }
}
