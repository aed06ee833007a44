namespace Tutorial
{
    /// <summary>
    /// Provides interface for checking if all locations in locations collection
    /// are active.
    /// </summary>
    public class MultiLocation : Location
    {
        /// <summary>
        /// An empty array makes Check return true, so a location with no conditions always matches.
        /// </summary>
        private Location[] locations;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiLocation"/> class.
        /// </summary>
        /// <param name="locations">Collection of locations which should be checked.</param>
        public MultiLocation(params Location[] locations)
        {
            this.locations = locations;
        }

        /// <summary>
        /// Check tutorial location conditions. If location conditions are
        /// fits to tutorial requirements then it returns <see langword="true"/>
        /// otherwise <see langword="false"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> in case when <see cref="MultiLocation"/> conditions were
        /// satisfied; otherwise <see langword="false"/>.
        /// </returns>
        public override bool Check()
        {
            // Checks run in order and stop at the first failure, so cheaper or prerequisite checks
            // should come first.
            foreach (var location in locations)
            {
                if (!location.Check())
                {
                    return false;
                }
            }

            return true;
        }
    }
}
