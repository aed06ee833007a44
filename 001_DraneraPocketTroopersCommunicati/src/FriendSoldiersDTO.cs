#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for friend soldiers.
    /// </summary>
    /// <see cref="AbstractSoldierDTO"/>
    public class FriendSoldiersDTO
    {
        /// <summary>
        /// Gets or sets the soldiers.
        /// </summary>
        /// <value>
        /// The soldiers.
        /// </value>
        public IEnumerable<SoldierDTO> Soldiers { get; set; }
    }
}
