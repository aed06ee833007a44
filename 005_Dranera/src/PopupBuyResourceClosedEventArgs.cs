using System;

/// <summary>
/// How the buy-resource offer closed; when accepted, the processor buys the offered resource.
/// </summary>
public class PopupBuyResourceClosedEventArgs : EventArgs
{
    public PopupBuyResourceClosedEventArgs(bool isRefillResourceAccepted, ResourceRefillProcessor resourceRefillProcessor)
    {
        IsRefillResourceAccepted = isRefillResourceAccepted;
        ResourceRefillProcessor = resourceRefillProcessor;
    }

    public bool IsRefillResourceAccepted { get; private set; }

    public ResourceRefillProcessor ResourceRefillProcessor { get; private set; }
}
