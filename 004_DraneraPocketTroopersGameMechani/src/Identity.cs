namespace Dranera.PocketTroopers.GameMechanics {
    public static class Identity {
        #region Fields
        /// <summary>
        /// Shared by the whole process; the values repeat after Reset.
        /// </summary>
        private static int lastId;
        #endregion

        #region Public Methods
        /// <summary>
        /// Next available identity.
        /// </summary>
        /// <returns>Next identity.</returns>
        public static int NextId() {
            // Returns the current value, then increments it, so the first id after Reset is 0.
            return lastId++;
        }

        /// <summary>
        /// Resets identities state.
        /// </summary>
        public static void Reset() {
            lastId = 0;
        }
        #endregion
    }
}
