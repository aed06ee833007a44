namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for operation ended with player's <see cref="Resources" /> and <see cref="RecruitingFieldDTO" /> changed.
    /// </summary>
    public class RecruitingFieldOperationDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the recruiting field.
        /// </summary>
        public RecruitingFieldDTO RecruitingField { get; set; }
    }
}
