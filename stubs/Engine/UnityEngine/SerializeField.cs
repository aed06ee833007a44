// Stand-in for the Unity engine: [SerializeField], a private field the scene fills (EngineLoop.SetField) and clones copy.
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }
}
