/*
 * Fetches a VK friend's army. The constructor sets up a GET whose path carries the friend's VK id,
 * and the success reply is read as ResponseOk<ArmyDTO>. GetSucceededArgs then maps its content to
 * ArmyData through EntitiesDtoMapper. No error overrides are declared here.
 */
using System;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Core;
using UnityEngine;

public sealed class GetVKFriendArmyOperation : AuthorizedOperation<ArmyData>
{
    public GetVKFriendArmyOperation(IRestClient webClient, long friendVKId)
        : base(webClient)
    {
        Logger.Log(string.Format("Send request to get friends army {0}.", friendVKId), LogTag.NETWORKING);

        RestRequestType = RequestType.GET;
        // For friendVKId 12345 the path is /api/players/vkfriends/12345.
        Uri = string.Format("/api/players/vkfriends/{0}", friendVKId);
    }

    protected override object DeserializeResponseOk(string responseString)
    {
        return Serializer.Deserialize<ResponseOk<ArmyDTO>>(responseString);
    }

    protected override ArmyData GetSucceededArgs(ResponseOk responseOk)
    {
        var armyDto = ((ResponseOk<ArmyDTO>)responseOk).Content;
        
        var armyData = EntitiesDtoMapper.ToEntity(armyDto, string.Empty);

        Logger.Log(string.Format("Get friend army"), LogTag.NETWORKING);

        return armyData;
    }
}
