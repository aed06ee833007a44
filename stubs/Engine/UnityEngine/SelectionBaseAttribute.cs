// Stand-in for the Unity engine: [SelectionBase], the object the editor selects on a click.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SelectionBaseAttribute : Attribute
    {
    }
}
