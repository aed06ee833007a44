namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a <see cref="EvolutionDTO"/> for soldier.
    /// </summary>
    public class SoldierEvolutionDTO : EvolutionDTO
    {
        /// <summary>
        /// Gets or sets the soldier identifier.
        /// </summary>
        public int SoldierId { get; set; }
    }
}
