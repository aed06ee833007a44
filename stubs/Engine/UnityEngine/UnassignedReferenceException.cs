// Stand-in for the Unity engine: UnassignedReferenceException, thrown by scripts for a missing engine object.
using System;

namespace UnityEngine
{
    public class UnassignedReferenceException : Exception
    {
        public UnassignedReferenceException(string message) : base(message)
        {
        }
    }
}
