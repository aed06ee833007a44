/// <summary>
/// Names of groups of localisation keys.
/// </summary>
public static class LocalizationGroup
{
    public const string PopupConfirm = "PopupConfirm";
}
