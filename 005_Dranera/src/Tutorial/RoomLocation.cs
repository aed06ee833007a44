using Dranera.PocketTroopers.Common;

namespace Tutorial
{
    /// <summary>
    /// Provides interface for checking if location is located
    /// in room with specified id.
    /// </summary>
    public class RoomLocation : Location
    {
        private RoomName roomaName;

        /// <summary>
        /// Initializes a new instance of the <see cref="RoomLocation"/> class.
        /// </summary>
        /// <param name="roomId">Room id which should be checked against by location.</param>
        public RoomLocation(RoomName roomId)
        {
            roomaName = roomId;
        }

        /// <summary>
        /// Check tutorial location conditions. If location conditions are
        /// fits to tutorial requirements then it returns <see langword="true"/>
        /// otherwise <see langword="false"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> in case when <see cref="RoomLocation"/> conditions were
        /// satisfied; otherwise <see langword="false"/>.
        /// </returns>
        public override bool Check()
        {
            // The military base test must come first; outside the base the camera manager and its
            // anchor are not read at all.
            if (IsMilitaryBaseLocation())
            {
                var id = GetCurrentAnchorId();
                // Camera anchors that are not rooms never match, even when they share a position
                // with a room.
                return EnumsExtension.IsRoomAnchor(id) && EnumsExtension.ToRoomName(id) == roomaName;
            }

            return false;
        }

        private MilitaryBaseCameraAnchorId GetCurrentAnchorId()
        {
            var cameraManager = Singleton<MilitaryBaseCameraManager>.Instance;
            // No null checks here, so a base location without a camera manager or a current anchor
            // throws.
            var anchor = cameraManager.CurrentAnchor;

            return anchor.NavigationInfo.AnchorId;
        }

        private bool IsMilitaryBaseLocation()
        {
            var game = GameContext.Game;
            var location = game.CurrentLocation as MilitaryBaseLocation;

            return location != null;
        }
    }
}
