/*
 * Contract for receivers of named custom events that arrive with a world origin point, which can
 * be registered and unregistered and can list their AudioEventGroup entries.
 */
using System.Collections.Generic;

public interface ICustomEventReceiver
{
    void CheckForIllegalCustomEvents();

    void ReceiveEvent(string customEventName, UnityEngine.Vector3 originPoint);

    bool SubscribesToEvent(string customEventName);

    void RegisterReceiver();

    void UnregisterReceiver();

    IList<AudioEventGroup> GetAllEvents();
}
