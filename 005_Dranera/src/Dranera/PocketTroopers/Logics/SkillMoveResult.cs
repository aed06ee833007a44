namespace Dranera.PocketTroopers.Logics
{
    /// <summary>
    /// Outcome of moving a skill into an empty slot.
    /// </summary>
    public enum SkillMoveResult
    {
        /// <summary>
        /// The skill now sits in the destination slot.
        /// </summary>
        Moved,

        /// <summary>
        /// The move was not made, without a reason to show (e.g. a slot is locked or in evolution).
        /// </summary>
        Failed,

        /// <summary>
        /// The soldier cannot use the skill (class or level), so it stays where it was.
        /// </summary>
        Rejected
    }
}
