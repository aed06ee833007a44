using System;

/// <summary>
/// Opens an information popup about something shown, and tells when the popup opens and closes.
/// </summary>
public interface IInfoPopupOpener
{
    event Action Opened;

    event Action Closed;

    void Open();
}
