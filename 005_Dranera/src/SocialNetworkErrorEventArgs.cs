using System;

/// <summary>
/// A social network failure: its kind and a description for the log.
/// </summary>
public class SocialNetworkErrorEventArgs : EventArgs
{
    public SocialNetworkErrorEventArgs(SocialNetworkErrorType errorType, string errorDescription)
    {
        this.ErrorType = errorType;
        this.ErrorDescription = errorDescription;
    }

    public SocialNetworkErrorType ErrorType { get; private set; }

    public string ErrorDescription { get; private set; }
}
