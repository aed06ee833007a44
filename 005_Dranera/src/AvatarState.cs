/// <summary>
/// The look a soldier avatar is built in.
/// </summary>
public enum AvatarState
{
    Normal
}
