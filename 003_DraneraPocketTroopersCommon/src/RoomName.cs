namespace Dranera.PocketTroopers.Common
{
    /// <summary>
    /// The same as room code in server configuration file.
    /// </summary>
    public enum RoomName
    {
        /// <summary>
        /// Values must stay equal to the room codes in the server config.
        /// </summary>
        Gym = 0,
        Headquarters = 1,
        Hospital = 2,
        Warehouse = 3,

        /// <summary>
        /// Places of the base that are not rooms of the server config.
        /// </summary>
        Explore = 5,
        Mainscreen = 6
    }
}
