using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Sends a soldier's skill slots and the arsenal's slots in one POST, after skills were moved,
/// merged or swapped on the client. Body: { "SoldierSkills": [SkillSlotDTO], "ArsenalSkills":
/// [SkillSlotDTO] }. The reply carries no content.
/// </summary>
public sealed class SynchronizeSoldierSkillsOperation : AuthorizedOperation<EventArgs> {
    public SynchronizeSoldierSkillsOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url, IEnumerable<SkillSlot> soldierSkills, IEnumerable<SkillSlot> arsenalSkills)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
        Body = Serializer.Serialize(new { SoldierSkills = ToDtos(soldierSkills), ArsenalSkills = ToDtos(arsenalSkills) });
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk) {
        Logger.Log($"Process SYNCHRONIZE SKILLS operation response.", "NETWORKING");

        return EventArgs.Empty;
    }

    private static SkillSlotDTO[] ToDtos(IEnumerable<SkillSlot> slots) {
        return slots.Select(slot => new SkillSlotDTO {
            Index = slot.Index,
            Entity = slot.Skill == null ? null : slot.Skill.ToData(),
            State = slot.State,
            ForActive = slot is ActiveSkillSlot
        }).ToArray();
    }
}
