// Stand-in for the Unity engine: [ExecuteInEditMode], a script that also runs in the editor.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
