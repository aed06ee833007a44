// Stand-in for the NGUI plugin: a callback held in a list (tween onFinished, onChange) and run when the list is executed.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback callback;
    private readonly bool oneShot;

    private EventDelegate(Callback callback, bool oneShot)
    {
        this.callback = callback;
        this.oneShot = oneShot;
    }

    /// <summary>
    /// Replaces whatever the list held with the one callback.
    /// </summary>
    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback, false));
    }

    /// <summary>
    /// A one-shot callback leaves the list the first time the list is executed.
    /// </summary>
    public static void Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        list.Add(new EventDelegate(callback, oneShot));
    }

    /// <summary>
    /// Runs the callbacks in order; a callback may change the list while it runs.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate item in list.ToArray())
        {
            if (item.oneShot)
            {
                list.Remove(item);
            }

            item.callback();
        }
    }
}
