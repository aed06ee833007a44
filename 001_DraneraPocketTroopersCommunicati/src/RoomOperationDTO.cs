/*
 * Extends PlayerResourcesDTO with a room, a list of not-ready soldiers and a strong box.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class RoomOperationDTO : PlayerResourcesDTO
    {
        public RoomDTO Room { get; set; }

        public IEnumerable<SoldierDTO> NotReadySoldiers { get; set; }

        public StrongBoxDTO StrongBox { get; set; }
    }
}
