namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a <see cref="EvolutionDTO"/> for skill slot.
    /// </summary>
    public class SkillEvolutionDTO : EvolutionDTO
    {
    }
}
