// Stand-in for the VK SDK: the kinds of error VKManager reports.
public enum VKErrorType
{
    ApplicationError,
    AccessTokenReceiveFailed
}
