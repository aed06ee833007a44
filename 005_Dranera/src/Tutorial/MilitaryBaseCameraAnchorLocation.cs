namespace Tutorial
{
    /// <summary>
    /// Provides interface for checking if location is located
    /// in room with specified id.
    /// </summary>
    public class MilitaryBaseCameraAnchorLocation : Location
    {
        private MilitaryBaseCameraAnchorId anchorId;

        /// <summary>
        /// Initializes a new instance of the <see cref="MilitaryBaseCameraAnchorLocation"/> class.
        /// </summary>
        /// <param name="anchorId">Anchor id which should be checked against by location.</param>
        public MilitaryBaseCameraAnchorLocation(MilitaryBaseCameraAnchorId anchorId)
        {
            this.anchorId = anchorId;
        }

        /// <summary>
        /// Check tutorial location conditions. If location conditions are
        /// fits to tutorial requirements then it returns <see langword="true"/>
        /// otherwise <see langword="false"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> in case when <see cref="MilitaryBaseCameraAnchorLocation"/> conditions were
        /// satisfied; otherwise <see langword="false"/>.
        /// </returns>
        public override bool Check()
        {
            var cameraManager = Singleton<MilitaryBaseCameraManager>.Instance;
            if (cameraManager != null)
            {
                var anchor = cameraManager.CurrentAnchor;
                if (anchor != null)
                {
                    var id = anchor.NavigationInfo.AnchorId;
                    // Fails while the camera is moving, even when the target anchor is already
                    // set, so steps wait until the camera has settled.
                    return id == anchorId && !cameraManager.IsCameraInTransition;
                }
            }

            return false;
        }
    }
}
