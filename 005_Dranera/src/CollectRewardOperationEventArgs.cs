using System;

/// <summary>
/// Reports that a collected reward was granted.
/// </summary>
public class CollectRewardOperationEventArgs : EventArgs
{
}
