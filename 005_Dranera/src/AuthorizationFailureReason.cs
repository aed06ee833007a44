/// <summary>
/// Why the server refused a login, registration or connect.
/// </summary>
public enum AuthorizationFailureReason
{
    NotSpecified,
    PlayerNotFound,
    PlayerConnectedToAnotherVk,
    InvalidVkClientAccessToken,
    VkPlayerNeedsRelogin
}
