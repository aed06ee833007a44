namespace Dranera.PocketTroopers.Logics
{
    /// <summary>
    /// Outcome of dropping one skill onto another.
    /// </summary>
    public enum SkillsMergeResultType
    {
        /// <summary>
        /// The dropped skill was absorbed whole by the destination skill.
        /// </summary>
        Full,

        /// <summary>
        /// The destination reached the top of its grade; the rest stays in the dropped skill.
        /// </summary>
        Partial,

        /// <summary>
        /// The skills cannot merge (different skills); they swap places instead.
        /// </summary>
        Failed,

        /// <summary>
        /// The soldier cannot use one of the skills, so nothing changes.
        /// </summary>
        Rejected,

        /// <summary>
        /// The destination is at the top level of its grade; it must evolve before it takes more.
        /// </summary>
        EvolutionRequired
    }
}
