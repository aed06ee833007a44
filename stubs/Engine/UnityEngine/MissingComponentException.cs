// Stand-in for the Unity engine: MissingComponentException, thrown by scripts for a missing engine object.
using System;

namespace UnityEngine
{
    public class MissingComponentException : Exception
    {
        public MissingComponentException(string message) : base(message)
        {
        }
    }
}
