using Dranera.PocketTroopers.Common;

/// <summary>
/// Event argument describes players stats array which is received as server reponse
/// </summary>
public class VkFriendsReceivedEventArgs
{
    /// <summary>
    /// Create new instance of VkFriendsReceivedEventArgs with specified parameters
    /// </summary>
    /// <param name="stats">The players stats.</param>
    public VkFriendsReceivedEventArgs(PlayerStats[] stats)
    {
        // The array is kept as the given reference, so later changes to it show through this
        // property.
        PlayersStats = stats;
    }

    /// <summary>
    /// Gets players stats array specified on this event
    /// </summary>
    public PlayerStats[] PlayersStats { get; private set; }
}
