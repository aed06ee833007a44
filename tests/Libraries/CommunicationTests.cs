/*
 * Round-trips data transfer objects and request types through Newtonsoft JSON and checks that
 * values, error codes and signed request data survive. RoundTrip serializes a value and reads it
 * back as the same type with default settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Newtonsoft.Json;
using Xunit;

public class CommunicationTests
{
    private static T RoundTrip<T>(T value)
    {
        return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value));
    }

    [Fact]
    public void DtosSurviveAJsonRoundTrip()
    {
        var ok = RoundTrip(new ResponseOk<PlayerResourcesDTO>(new PlayerResourcesDTO { Balance = new Money(3, 400), SkillPoints = 7 }) { HasNewOffers = true });
        Assert.Equal(new Money(3, 400), ok.Content.Balance);
        Assert.Equal(7, ok.Content.SkillPoints);
        Assert.True(ok.HasNewOffers);

        // The error is parsed from literal JSON, so the numeric code and the extra DeviceArmyName
        // field have to map onto the typed error.
        var error = JsonConvert.DeserializeObject<LoginResponseError>("{\"Code\":50,\"Message\":\"no\",\"DeviceArmyName\":\"x\"}");
        Assert.Equal(ApiErrorCode.PlayerNotFound, error.Code);
        Assert.Equal("x", error.DeviceArmyName);
        // A refused context tutorial step must not read as a refused VIP stage reward.
        Assert.NotEqual(ApiErrorCode.CannotCollectVipCampaignStageReward, RoundTrip(new ResponseError { Code = ApiErrorCode.CannotUpdateContextTutorialProgress }).Code);

        var player = RoundTrip(new PlayerDTO
        {
            Name = "army",
            Money = new Money(1, 2),
            Army = new ArmyDTO { Soldiers = new[] { new SoldierDTO { Experience = 5, Training = new TrainingDTO { Points = 2, Distribution = new Dictionary<BaseParameter, int> { { BaseParameter.Attack, 2 } } } } } },
            RecruitingField = new RecruitingFieldDTO { Rookies = new[] { new Rookie(1, null) } },
            MilitaryBase = new MilitaryBaseDTO { Rooms = new[] { new RoomDTO { Name = RoomName.Gym, Improvements = new[] { new RoomImprovementDTO { Level = 2 } } } } }
        });
        Assert.Equal(new Money(1, 2), player.Money);
        Assert.Equal(2, player.Army.Soldiers.Single().Training.Distribution[BaseParameter.Attack]);
        // A rookie built with index 1 and no further data keeps index 1 after the round trip.
        Assert.Equal(1, player.RecruitingField.Rookies.Single().Index);
        Assert.Equal(2, player.MilitaryBase.Rooms.Single().Improvements.Single().Level);
    }

    [Fact]
    public void SignedRequestsCarryTheirDataAndAccountType()
    {
        var login = new VkLoginRequestDTO { DeviceId = "dev", ClientConfigVersion = "1", CampaignMissionsVersion = 2 };
        Assert.Equal(AccountType.Vkontakte, login.AccountType);
        // The signed data starts with the device id, config version and missions version, then
        // three zero fields, each ending in a semicolon; only these first 14 characters are
        // compared.
        Assert.Equal("dev;1;2;0;0;0;", login.Data.Substring(0, 14));
        Assert.Equal(AccountType.Vkontakte, RoundTrip(new VkRegisterRequestDTO()).AccountType);
    }
}
