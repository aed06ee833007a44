using System;
using UnityEngine;

/// <summary>
/// An input gesture on an interactive object: the object's controller and the point hit.
/// </summary>
public class ObjectInteractionEventArgs : EventArgs
{
    public ObjectInteractionEventArgs(InteractiveObjectInputController controller, Vector3 point)
    {
        Controller = controller;
        Point = point;
    }

    public InteractiveObjectInputController Controller { get; private set; }

    public Vector3 Point { get; private set; }
}
