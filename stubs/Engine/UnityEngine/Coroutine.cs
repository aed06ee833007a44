// Stand-in for the Unity engine: Coroutine, a running IEnumerator and what it waits for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        private readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();

        private object waitingFor;

        private int readyFrame;

        private double resumeAt;

        internal readonly MonoBehaviour owner;

        internal readonly string methodName;

        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            routines.Push(routine);
        }

        /// <summary>
        /// Runs until the next yield that has to wait. A yielded IEnumerator runs nested, its parent going
        /// on when it ends.
        /// </summary>
        internal void Resume()
        {
            while (!done)
            {
                IEnumerator top = routines.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    done = true;
                    Debug.LogException(e);
                    return;
                }
                if (done)
                {
                    return;
                }
                if (!more)
                {
                    routines.Pop();
                    if (routines.Count == 0)
                    {
                        done = true;
                        ResumeWaiters();
                    }
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    routines.Push(nested);
                    continue;
                }
                waitingFor = top.Current;
                readyFrame = EngineLoop.FrameCount + (waitingFor is WaitForEndOfFrame && !EngineLoop.inEndOfFrame ? 0 : 1);
                if (waitingFor is WaitForSeconds wait)
                {
                    resumeAt = Time.now + wait.seconds;
                }
                return;
            }
        }

        /// <summary>
        /// The coroutines that yielded this one go on at once, as in the engine.
        /// </summary>
        private void ResumeWaiters()
        {
            foreach (Coroutine waiter in EngineLoop.Coroutines.ToArray())
            {
                if (ReferenceEquals(waiter.waitingFor, this) && !waiter.done)
                {
                    waiter.waitingFor = null;
                    waiter.Resume();
                }
            }
        }

        /// <summary>
        /// Whether the awaited thing is over: null or anything else waits one frame, WaitForSeconds game
        /// time, WaitForEndOfFrame the end of the frame, a WWW its download, a Coroutine its end.
        /// </summary>
        internal bool IsDue(bool endOfFrame)
        {
            if (done || EngineLoop.FrameCount < readyFrame)
            {
                return false;
            }
            if (waitingFor is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame)
            {
                return false;
            }
            if (waitingFor is WaitForSeconds)
            {
                return Time.now >= resumeAt - 1e-6;
            }
            if (waitingFor is WWW www)
            {
                return www.isDone;
            }
            if (waitingFor is Coroutine other)
            {
                return other.done;
            }
            return true;
        }
    }
}
