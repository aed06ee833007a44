namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for operation ended with player's <see cref="Resources"/> changed and <see cref="ArmyDTO"/> modified.
    /// </summary>
    public class ArmyOperationDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the army.
        /// </summary>
        public ArmyDTO Army { get; set; }

        /// <summary>
        /// Gets or sets the arsenal.
        /// </summary>
        public ArsenalDTO Arsenal { get; set; }
    }
}
