/// <summary>
/// Tags the Logger's messages by the part of the client they come from. Other tags are written
/// as plain strings.
/// </summary>
public static class LogTag
{
    public const string CONFIGURATION = "CONFIGURATION";

    public const string Controllers = "CONTROLLERS";

    public const string NETWORKING = "NETWORKING";

    public const string Social = "SOCIAL";

    public const string TUTORIAL = "TUTORIAL";

    public const string Ungrouped = "UNGROUPED";

    public const string Vk = "VK";
}
