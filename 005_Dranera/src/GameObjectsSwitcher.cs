using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Steps through a list of objects with a forward and a backward button, wrapping around at the
/// ends. The buttons work only while IsEnabled; each step raises MovedForward or MovedBackward with
/// the new current object.
/// </summary>
public class GameObjectsSwitcher<T> : MonoBehaviour
{
    [SerializeField]
    private UIEventButton forwardButton;

    [SerializeField]
    private UIEventButton backwardButton;

    private readonly List<T> objects = new List<T>();
    private int currentIndex;

    public event Action<T> MovedForward;

    public event Action<T> MovedBackward;

    public bool IsEnabled { get; set; }

    public T CurrentObject
    {
        get { return objects[currentIndex]; }
    }

    protected void Awake()
    {
        forwardButton.Click += ForwardButton_Click;
        backwardButton.Click += BackwardButton_Click;
    }

    /// <summary>
    /// Replaces the objects; the first one becomes current.
    /// </summary>
    public void Initialize(IList<T> switchedObjects)
    {
        objects.Clear();
        objects.AddRange(switchedObjects);
        currentIndex = 0;
    }

    /// <summary>
    /// Makes the object current without raising an event; an object not in the list is ignored.
    /// </summary>
    public void SetCurrentObject(T currentObject)
    {
        int index = objects.IndexOf(currentObject);
        if (index >= 0)
        {
            currentIndex = index;
        }
    }

    private void ForwardButton_Click()
    {
        if (IsEnabled && objects.Count > 0)
        {
            currentIndex = (currentIndex + 1) % objects.Count;
            if (MovedForward != null)
            {
                MovedForward(CurrentObject);
            }
        }
    }

    private void BackwardButton_Click()
    {
        if (IsEnabled && objects.Count > 0)
        {
            currentIndex = (currentIndex + objects.Count - 1) % objects.Count;
            if (MovedBackward != null)
            {
                MovedBackward(CurrentObject);
            }
        }
    }
}
