namespace Dranera.PocketTroopers.Common.Configuration
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// The list of military base rooms which can be managed by a player.
    /// </summary>
    public class MilitaryBaseConfig
    {
        /// <summary>
        /// Looks up a room by name; returns null if none matches, taking the first when names
        /// repeat.
        /// </summary>
        public MilitaryBaseConfig()
        {
            this.Rooms = new Collection<RoomConfig>();
        }

        public Collection<RoomConfig> Rooms { get; private set; }

        public RoomConfig GetRoomConfig(RoomName name)
        {
            foreach (var room in this.Rooms)
            {
                if (room.Name == name)
                {
                    return room;
                }
            }

            return null;
        }
    }
}
