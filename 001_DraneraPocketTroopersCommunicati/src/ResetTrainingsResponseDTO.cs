namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for response an a army trainings reset.
    /// </summary>
    public class ResetTrainingsResponseDTO : SoldierOperationDTO
    {
        /// <summary>
        /// Gets or sets the army free training resets count.
        /// </summary>
        public int ArmyFreeTrainingResetsCount { get; set; }
    }
}
