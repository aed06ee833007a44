// Stand-in for the Unity engine: MissingReferenceException, thrown by scripts for a missing engine object.
using System;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }
}
