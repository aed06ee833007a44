// Stand-in for the VK SDK: an error VKManager reports, with its kind and description.
using System;

public class VKErrorEventArgs : EventArgs
{
    public VKErrorEventArgs(VKErrorType errorType, string errorDescription)
    {
        ErrorType = errorType;
        ErrorDescription = errorDescription;
    }

    public VKErrorType ErrorType { get; private set; }

    public string ErrorDescription { get; private set; }
}
