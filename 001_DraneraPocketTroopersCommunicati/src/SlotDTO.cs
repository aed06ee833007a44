#region Using Directives

using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for a skill slot.
    /// </summary>
    public class SkillSlotDTO : SlotDTO<SkillData>
    {
        /// <summary>
        /// Gets or sets a value indicating whether slot for active.
        /// </summary>
        public bool ForActive { get; set; }
    }

    /// <summary>
    /// Represents a DTO for a slot.
    /// </summary>
    /// <typeparam name="T">Some class that is stored in slot.</typeparam>
    public class SlotDTO<T> where T : class
    {
        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the skill.
        /// </summary>
        public T Entity { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public SlotState State { get; set; }
    }
}
