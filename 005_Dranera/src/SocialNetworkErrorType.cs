/// <summary>
/// What went wrong while talking to a social network.
/// </summary>
public enum SocialNetworkErrorType
{
    ApplicationError,
    AccessTokenReceiveFailed
}
