#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for an abstract soldier ( <see cref="T:Dranera.PocketTroopers.Common.Soldier" />).
    /// </summary>
    public class AbstractSoldierDTO
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The first and second name.
        /// </value>
        public FullName FullName { get; set; }

        /// <summary>
        /// Gets or sets the class.
        /// </summary>
        public SoldierClass Class { get; set; }

        /// <summary>
        /// Gets or sets the genome.
        /// </summary>
        public Genome Genome { get; set; }

        /// <summary>
        /// Gets or sets the quality.
        /// </summary>
        public SoldierGrade Grade { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// Gets or sets the skills set.
        /// </summary>
        public IEnumerable<SkillSlotDTO> SkillSlots { get; set; }

        /// <summary>
        /// Gets or sets the attack.
        /// </summary>
        public int Attack { get; set; }

        /// <summary>
        /// Gets or sets the defense.
        /// </summary>
        public int Defense { get; set; }

        /// <summary>
        /// Gets or sets the accuracy.
        /// </summary>
        public int Accuracy { get; set; }

        /// <summary>
        /// Gets or sets the health points.
        /// </summary>
        public int HealthPoints { get; set; }

        /// <summary>
        /// Gets or sets the kills count.
        /// </summary>
        public int KillsCount { get; set; }
    }
}
