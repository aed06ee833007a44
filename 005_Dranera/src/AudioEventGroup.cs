/// <summary>
/// A group of audio events a custom event receiver lists.
/// </summary>
public class AudioEventGroup
{
}
