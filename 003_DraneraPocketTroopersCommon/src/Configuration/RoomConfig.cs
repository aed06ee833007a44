/*
 * Describes one room by name and description, together with the improvements that can be built in
 * it. GetImprovementConfiguration looks an improvement up by name and returns null when the room
 * has none with that name.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class RoomConfig
    {
        public RoomConfig()
        {
            this.ImprovementsConfig = new Collection<RoomImprovementConfig>();
        }

        public RoomName Name { get; set; }

        public string Description { get; set; }

        public Collection<RoomImprovementConfig> ImprovementsConfig { get; private set; }

        public RoomImprovementConfig GetImprovementConfiguration(RoomImprovementName improvementName)
        {
            return FindRoomImprovementConfig(this.ImprovementsConfig, improvementName);
        }

        /// <summary>
        /// Linear search that returns the first config with a matching name, or null. Callers must
        /// check for null.
        /// </summary>
        private static RoomImprovementConfig FindRoomImprovementConfig(
            IEnumerable<RoomImprovementConfig> source, RoomImprovementName improvementName)
        {
            foreach (var config in source)
            {
                if (config.Name == improvementName)
                {
                    return config;
                }
            }

            return null;
        }
    }
}
