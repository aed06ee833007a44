namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for response an a player rename.
    /// </summary>
    public class RenameResponseDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the changed name.
        /// </summary>
        public string ChangedName { get; set; }
    }
}
