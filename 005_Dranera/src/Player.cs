/*
 * Holds the signed-in player's state and keeps it in step with the server. The constructor
 * resolves every component once from game.ComponentContainer and builds the subsystems, including
 * an empty Army. Update merges each incoming profile into these parts and then raises Updated.
 * Money and skill points live in the owned PlayerResources, and Player forwards both its calls and
 * its events to it. Login, registration, VK connect and VIP subscription requests each send an
 * async operation, and its Succeeded or Failed handler updates state and raises the matching
 * Player event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.PocketTroopers.Networking.Rest;
using Dranera.Unity.Common.Networking;

/// <summary>
/// The signed-in player: resources, army, military base, missions and social links. Update takes
/// the profile the server sends; the army and the recruitment field are made from the first
/// profile that has an army. A VK login, registration or connect is done here and reported through
/// this player's events; a device login is reported through LoginSucceeded too.
/// </summary>
public class Player : IHasResources, IHasMoney
{
    private readonly Game game;
    /// <summary>
    /// Owns money, skill points and soldier XP; every resource method below delegates here, so
    /// balance events come from this object whoever changes it.
    /// </summary>
    private readonly PlayerResources resources = new PlayerResources();
    private readonly IArmyComponent armyComponent;
    private readonly ISoldierComponent soldierComponent;
    private readonly IRecruitmentFieldComponent recruitmentFieldComponent;
    private readonly IPlayerComponent playerComponent;

    /// <summary>
    /// Non-null only while a battle reward that has a subscription id waits to be collected;
    /// SetBattleReward sets it and CollectVipSubscriptionFromBattleReward clears it.
    /// </summary>
    private PlayerReward battleVipSubscriptionReward;

    public Player(Game game)
    {
        this.game = game;
        // Components are looked up once here; the VK components are fetched again by type when
        // each VK operation is created.
        var components = game.ComponentContainer;
        armyComponent = components.GetComponent<IArmyComponent>();
        soldierComponent = components.GetComponent<ISoldierComponent>();
        recruitmentFieldComponent = components.GetComponent<IRecruitmentFieldComponent>();
        playerComponent = components.GetComponent<IPlayerComponent>();

        // Placeholder subscription until a profile or a subscription operation supplies one;
        // VipSubscriptionChanged is not raised for it.
        VipSubscription = new VipSubscription(null, null);
        StrongBox = new StrongBox();
        InboxMessagesCounter = new InboxMessagesCounter();
        MilitaryBase = new MilitaryBase(components.GetComponent<IMilitaryBaseComponent>(), this);
        Campaign = new Campaign(game, this, components.GetComponent<ICampaignComponent>());
        // Farm, Ladders and VipMissions share the storages of game.MissionStorageContainer, the
        // same objects Update writes the progress into, so they see new mission lists without
        // extra wiring.
        Farm = new Farm(game, this, game.MissionStorageContainer.FarmSummaryStorage, components.GetComponent<IFarmComponent>());
        Bosses = new Bosses(game, this, components.GetComponent<IBossComponent>());
        Ladders = new Ladders(game, this, game.MissionStorageContainer.LadderSummaryStorage, components.GetComponent<ILadderComponent>());
        VipMissions = new VipMissions(game, this, game.MissionStorageContainer.VipMissionsSummaryStorage, components.GetComponent<IVipMissionsComponent>());
        // VK first: the start screen shows the first connection's reward. Google Play has no
        // groups, so it has no component to join them.
        SocialConnections = new SocialConnections(
            new[]
            {
                CreateSocialConnection(SocialNetworkName.VK, new VKSocialNetwork(PersistentGenericSingleton<VKManager>.Instance), components.GetComponent<VkAuthorizationComponent>(), components.GetComponent<VkSocialConnectionComponent>()),
                CreateSocialConnection(SocialNetworkName.Facebook, new SocialSignInNetwork(SocialSignIn.Facebook), components.GetComponent<FacebookAuthorizationComponent>(), components.GetComponent<FacebookSocialConnectionComponent>()),
                CreateSocialConnection(SocialNetworkName.GameCenter, new SocialSignInNetwork(SocialSignIn.GameCenter), components.GetComponent<GameCenterAuthorizationComponent>(), components.GetComponent<GameCenterSocialConnectionComponent>()),
                CreateSocialConnection(SocialNetworkName.GooglePlay, new SocialSignInNetwork(SocialSignIn.GooglePlay), components.GetComponent<GooglePlayAuthorizationComponent>(), null)
            },
            PersistentGenericSingleton<VKManager>.Instance,
            components.GetComponent<VkSocialConnectionComponent>(),
            this,
            null);

        // Before the first profile arrives (the story battle) the army is there and empty.
        UpdateArmy(new ArmyData(), new List<SkillSlot>());
    }

    public event Action Updated;

    public event Action GameRatingUpdated;

    public event Action VipSubscriptionChanged;

    /// <summary>
    /// The accessors attach handlers directly to resources, so they fire on any change
    /// PlayerResources makes, including changes from SetResources inside the operation handlers.
    /// </summary>
    public event Action<MoneyEventArgs> MoneyUpdated
    {
        add { resources.MoneyUpdated += value; }
        remove { resources.MoneyUpdated -= value; }
    }

    public event Action<int> SkillPointsUpdated
    {
        add { resources.SkillPointsUpdated += value; }
        remove { resources.SkillPointsUpdated -= value; }
    }

    public event Action<LoginEventArgs> LoginSucceeded;

    public event Action<ResponseErrorEventArgs<LoginResponseErrorData>> LoginFailed;

    public event Action RegistrationSucceeded;

    public event Action<ResponseErrorEventArgs<AuthorizationFailureReason>> RegistrationFailed;

    public event Action ConnectSucceeded;

    public event Action<ResponseErrorEventArgs<LoginResponseErrorData>> ConnectFailed;

    public string Id { get; private set; }

    public string Name { get; private set; }

    public string Country { get; private set; }

    public int GameRating { get; private set; }

    public int BattlesWon { get; private set; }

    public int IAPCount { get; private set; }

    public double RevenueMultiplier { get; private set; }

    public PlayerRank Rank
    {
        // Worked out from GameRating on every read with a fresh GameConfigProvider, so it never
        // lags behind SetGameRating.
        get { return new GameConfigProvider().GetPlayerRank(GameRating); }
    }

    /// <summary>
    /// True while the server has given this client a token.
    /// </summary>
    public bool IsLoggedIn
    {
        get { return AuthorizationContext.AuthToken != null; }
    }

    public PlayerResources Resources
    {
        get { return resources; }
    }

    public Money Money
    {
        get { return resources.Money; }
    }

    public int SkillPoints
    {
        get { return resources.SkillPoints; }
    }

    public Army Army { get; private set; }

    public TrainingField RecruitmentField { get; private set; }

    public MilitaryBase MilitaryBase { get; private set; }

    public StrongBox StrongBox { get; private set; }

    public Campaign Campaign { get; private set; }

    public Farm Farm { get; private set; }

    public Bosses Bosses { get; private set; }

    public Ladders Ladders { get; private set; }

    public VipMissions VipMissions { get; private set; }

    public SocialConnections SocialConnections { get; private set; }

    public InboxMessagesCounter InboxMessagesCounter { get; private set; }

    public VipSubscription VipSubscription { get; private set; }

    /// <summary>
    /// The mission the player is in the middle of, or null.
    /// </summary>
    public BattlePreparingStateData CurrentMissionData { get; private set; }

    public BattlePreparingStateData BattlePreparingStateData
    {
        // Another name for CurrentMissionData; both read the same value.
        get { return CurrentMissionData; }
    }

    public bool IsArsenalExtraSlotsPurchaseAvailable
    {
        // True only while an Army exists and its extra arsenal slots are still locked.
        get { return Army != null && !Army.IsArsenalExtraSlotsUnlocked; }
    }

    /// <summary>
    /// The names of the tutorial parts the player has completed, as the last profile gave them.
    /// </summary>
    public IEnumerable<string> TutorialProgress { get; private set; }

    /// <summary>
    /// True when the last battle's reward holds a VIP subscription not collected yet.
    /// </summary>
    public bool IsVipSubscriptionEarnedInBattle
    {
        get { return battleVipSubscriptionReward != null; }
    }

    /// <summary>
    /// Takes a profile. A full profile (one with the player's id) replaces every value; a partial
    /// one, such as a battle's, changes only the parts it holds. The mission in progress is always
    /// taken, since a profile without one means the mission has ended.
    /// </summary>
    public void Update(PlayerProfileData profile)
    {
        // A non-null Id marks a full profile; only then are identity, counters, skill points,
        // soldier XP and rating overwritten.
        if (profile.Id != null)
        {
            Id = profile.Id;
            Name = profile.Name;
            Country = profile.Country;
            BattlesWon = profile.BattlesWon;
            IAPCount = profile.IAPCount;
            RevenueMultiplier = profile.RevenueMultiplier;
            resources.SetSkillPoints(profile.SkillPoints);
            resources.SetSoldierXP(profile.SoldierXP);
            // Goes through SetGameRating so GameRatingUpdated fires only when the rating actually
            // changes.
            SetGameRating(profile.GameRating);
        }

        if (profile.Money != null)
        {
            resources.SetMoney(profile.Money);
        }

        if (profile.Army != null)
        {
            // Null arsenal slots become an empty list so Army always gets a list. Because the
            // constructor already created Army, this takes the Army.Update path.
            UpdateArmy(profile.Army, profile.ArsenalSlots ?? new List<SkillSlot>());
        }

        // RecruitmentField is created together with Army in UpdateArmy; training field data is
        // skipped while it does not exist.
        if (profile.TrainingField != null && RecruitmentField != null)
        {
            RecruitmentField.InitializeTrainingField(profile.TrainingField);
        }

        if (profile.MilitaryBase != null)
        {
            // The base must be initialized before the strong box, because
            // GetStrongBoxDayIncomeCash reads the strong box level from it; in the other order the
            // income would come from the old level.
            MilitaryBase.Initialize(profile.MilitaryBase);
            StrongBox.Initialize(profile.StrongBoxLastCollect, GetStrongBoxDayIncomeCash());
        }

        if (profile.CampaignProgressData != null)
        {
            Campaign.Progress = profile.CampaignProgressData;
        }

        if (profile.FarmProgress != null)
        {
            game.MissionStorageContainer.FarmSummaryStorage.StoreConfiguration(profile.FarmProgress);
        }

        if (profile.BossProgress != null)
        {
            // Null entries stay null so each boss keeps its position in the list; others become a
            // BossOpponent from the mission entity and its timer.
            Bosses.SetBosses(profile.BossProgress.Missions.Select(boss => boss != null ? new BossOpponent(boss.Mission.ToEntity(), boss.Timer) : null).ToList());
        }

        if (profile.LadderProgress != null)
        {
            game.MissionStorageContainer.LadderSummaryStorage.StoreConfiguration(profile.LadderProgress);
        }

        if (profile.VipCampaignProgress != null && profile.VipCampaignProgress.MissionsInfo != null)
        {
            var info = profile.VipCampaignProgress.MissionsInfo;
            // Only the version and the missions are copied into the DTO the storage takes; nothing
            // is stored when MissionsInfo is null.
            game.MissionStorageContainer.VipMissionsSummaryStorage.StoreConfiguration(new VipMissionsProgressDTO { MissionsVersion = info.MissionsVersion, Missions = info.Missions });
        }

        if (profile.VipSubscription != null)
        {
            // Raises VipSubscriptionChanged whenever a profile carries a subscription, even an
            // unchanged one.
            SetVipSubscription(profile.VipSubscription);
        }

        if (profile.TutorialProgress != null)
        {
            TutorialProgress = profile.TutorialProgress;
        }

        if (profile.SocialConnections != null)
        {
            var links = profile.SocialConnections;
            if (links.Vk != null)
            {
                // Null groups become an empty array. long.Parse throws if InternalId is null or
                // not a number, which would stop the update before Updated is raised.
                SocialConnections.SetVkConnection(new VKConnectionData((links.Vk.Groups ?? Enumerable.Empty<string>()).ToArray(), long.Parse(links.Vk.InternalId)));
            }

            // The server names Google Play's link Google.
            var linkByNetwork = new Dictionary<SocialNetworkName, SocialConnectionDTO>
            {
                { SocialNetworkName.VK, links.Vk },
                { SocialNetworkName.Facebook, links.Facebook },
                { SocialNetworkName.GameCenter, links.GameCenter },
                { SocialNetworkName.GooglePlay, links.Google }
            };
            foreach (var connection in SocialConnections)
            {
                // The indexer throws KeyNotFoundException for a name missing from the dictionary;
                // each of the four names the constructor passes has an entry. A null link leaves
                // that connection as it was.
                var link = linkByNetwork[connection.Name];
                if (link != null)
                {
                    connection.SetConnection(link.InternalId, link.Groups);
                }
            }
        }

        CurrentMissionData = profile.CurrentMissionData;

        // Raised last so handlers see every part of the profile already applied.
        OnUpdated();
    }

    // Resources

    public bool CanCoverPrice(Price price)
    {
        return resources.CanCoverPrice(price);
    }

    public bool CanCoverPrice(Money price)
    {
        return resources.CanCoverPrice(price);
    }

    public void PayPrice(Price price)
    {
        resources.PayPrice(price);
    }

    public void PayPrice(Money price)
    {
        resources.PayPrice(price);
    }

    public void AddMoney(Money money)
    {
        resources.AddMoney(money);
    }

    public void AddSkillPoints(int skillPoints)
    {
        resources.AddSkillPoints(skillPoints);
    }

    public void AddResources(Money money, int skillPoints)
    {
        resources.AddResources(money, skillPoints);
    }

    public void SetMoney(int real, int @virtual)
    {
        resources.SetMoney(real, @virtual);
    }

    public void SetMoney(Money money)
    {
        resources.SetMoney(money);
    }

    public void SetResources(Money money, int skillPoints)
    {
        resources.SetResources(money, skillPoints);
    }

    // VIP subscription

    /// <summary>
    /// Buys the subscription with the given id; VipSubscriptionChanged tells when it is active.
    /// </summary>
    public void AddVipSubscription(string id)
    {
        // Only Succeeded is handled: the handler takes the returned balance and subscription, and
        // a failure raises no Player event.
        var operation = playerComponent.AddVipSubscription(id);
        operation.Succeeded += VipSubscriptionOperation_Succeeded;
        operation.Send();
    }

    /// <summary>
    /// Remembers a battle reward that holds a VIP subscription, until it is collected.
    /// </summary>
    public void SetBattleReward(PlayerReward reward)
    {
        // A null reward or one whose subscription id is null or empty clears the field, so
        // IsVipSubscriptionEarnedInBattle becomes false.
        battleVipSubscriptionReward = reward != null && !string.IsNullOrEmpty(reward.VipSubscriptionId) ? reward : null;
    }

    /// <summary>
    /// The server adds a subscription won in battle on its side; this takes the player's
    /// subscription as the server now has it.
    /// </summary>
    public void CollectVipSubscriptionFromBattleReward()
    {
        // Cleared before the request is sent, so IsVipSubscriptionEarnedInBattle turns false right
        // away, whatever the synchronization's outcome.
        battleVipSubscriptionReward = null;
        var operation = playerComponent.SynchronizeVipSubscription();
        operation.Succeeded += VipSubscriptionOperation_Succeeded;
        operation.Send();
    }

    // VK

    public void Login(string pushWooshId, long vkUserId, string accessToken, IEnumerable<long> friends)
    {
        // The friend ids are sent as strings; a null friend list stays null rather than becoming
        // empty.
        var data = new SocialNetworkLoginData
        {
            DeviceId = game.AuthorizationController.DeviceId,
            PushWooshHardwareId = pushWooshId,
            GameConfigurationStorage = game.GameConfigurationStorage,
            MissionStorageContainer = game.MissionStorageContainer,
            AccountType = AccountType.Vkontakte,
            SocialId = vkUserId.ToString(),
            AccessToken = accessToken,
            Friends = friends != null ? friends.Select(friend => friend.ToString()).ToList() : null
        };

        var operation = game.ComponentContainer.GetComponent<VkAuthorizationComponent>().Login(data);
        // The same TakeLogin path serves device logins, so VK and device logins both end in Update
        // and LoginSucceeded.
        operation.Succeeded += TakeLogin;
        operation.Failed += VkLogin_Failed;
        operation.Send();
    }

    /// <summary>
    /// Takes the profile of a login that succeeded, by device or by VK, and raises LoginSucceeded.
    /// </summary>
    public void TakeLogin(LoginSucceededEventArgs e)
    {
        // The profile is taken before the event, so LoginEventArgs carries the Name from this
        // login's profile when it is a full one.
        Update(e.ProfileData);

        var handler = LoginSucceeded;
        if (handler != null)
        {
            handler(new LoginEventArgs(Name, e.IsAccountChanged));
        }
    }

    /// <summary>
    /// The server registers armies by device only (the social components cannot register), so a
    /// VK player's army is registered for this device and the VK account is then connected to it;
    /// RegistrationSucceeded is raised once both are done.
    /// </summary>
    public void Register(string armyName, string pushWooshId, long vkUserId, string accessToken, IEnumerable<long> friends)
    {
        var data = game.AuthorizationController.CreateRegistrationData(armyName);
        data.PushWooshHardwareId = pushWooshId;

        var operation = game.ComponentContainer.GetComponent<DeviceAuthorizationComponent>().Registration(data);
        // The VK connect starts only after registration succeeds and its profile is taken. If the
        // connect then fails, the device army stays registered and RegistrationFailed is raised.
        operation.Succeeded += e =>
        {
            Update(e.ProfileData);
            var connect = CreateVkConnectOperation(vkUserId, accessToken, friends);
            connect.Succeeded += connected =>
            {
                SetVkConnection(connected);
                OnRegistrationSucceeded();
            };
            // Both steps report failure through Registration_Failed, so a subscriber cannot tell
            // which step failed from the event alone.
            connect.Failed += Registration_Failed;
            connect.Send();
        };
        operation.Failed += Registration_Failed;
        operation.Send();
    }

    /// <summary>
    /// Links the VK account to this player; ConnectSucceeded or ConnectFailed tells the outcome.
    /// </summary>
    public void ConnectToVK(long vkUserId, string accessToken, IEnumerable<long> friends)
    {
        var operation = CreateVkConnectOperation(vkUserId, accessToken, friends);
        operation.Succeeded += e =>
        {
            // Balance and VK link are applied before ConnectSucceeded, so its handlers already see
            // the new resources.
            SetVkConnection(e);
            OnConnectSucceeded();
        };
        operation.Failed += VkConnect_Failed;
        operation.Send();
    }

    private IAsyncOperation<SocialNetworkConnectEventArgs> CreateVkConnectOperation(long vkUserId, string accessToken, IEnumerable<long> friends)
    {
        var data = new SocialConnectData
        {
            SocialId = vkUserId.ToString(),
            AccessToken = accessToken,
            Friends = friends != null ? friends.Select(friend => friend.ToString()).ToList() : null
        };

        // The connect operation comes from the VK authorization component, not from
        // VkSocialConnectionComponent.
        return game.ComponentContainer.GetComponent<VkAuthorizationComponent>().ConnectToSocialNetwork(data);
    }

    /// <summary>
    /// A network not linked yet, as far as this client knows.
    /// </summary>
    private SocialConnection CreateSocialConnection(SocialNetworkName name, ISocialNetwork socialNetwork, IAuthorizationComponent authorizationComponent, ISocialConnectionComponent socialConnectionComponent)
    {
        // Each connection reads its settings for its network from the game configuration storage.
        var configuration = new SocialConnectionConfiguration(name, game.GameConfigurationStorage);
        return new SocialConnection(name, socialNetwork, configuration, authorizationComponent, socialConnectionComponent, this, null);
    }

    private void UpdateArmy(ArmyData armyData, IList<SkillSlot> arsenalSlots)
    {
        // Army and RecruitmentField are created once, on the first call from the constructor.
        // Later profiles update the same Army instance, so references held elsewhere stay valid.
        if (Army == null)
        {
            Army = new Army(armyData, arsenalSlots, armyComponent, soldierComponent, this);
            RecruitmentField = new TrainingField(this, Army, recruitmentFieldComponent, new GameConfigProvider());
        }
        else
        {
            Army.Update(armyData, arsenalSlots);
        }
    }

    /// <summary>
    /// A day's income is what the strong box holds at its level.
    /// </summary>
    private float GetStrongBoxDayIncomeCash()
    {
        var strongBox = MilitaryBase.GetImprovement(RoomImprovementName.StrongBox);
        if (strongBox == null)
        {
            // With no strong box improvement in the base the day income is zero.
            return 0;
        }

        // The configured capacity for the current level is the day income, cast to float.
        return (float)new GameConfigProvider().GetImprovementParameter(RoomImprovementName.StrongBox, RoomImprovementParameterName.Capacity, strongBox.Level);
    }

    private void SetGameRating(int gameRating)
    {
        // An unchanged rating returns early, so GameRatingUpdated is not raised for repeated
        // profiles.
        if (GameRating == gameRating)
        {
            return;
        }

        GameRating = gameRating;
        var handler = GameRatingUpdated;
        if (handler != null)
        {
            handler();
        }
    }

    private void SetVipSubscription(VipSubscription vipSubscription)
    {
        VipSubscription = vipSubscription;
        var handler = VipSubscriptionChanged;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnUpdated()
    {
        var handler = Updated;
        if (handler != null)
        {
            handler();
        }
    }

    private void VipSubscriptionOperation_Succeeded(VipSubscriptionEventArgs e)
    {
        // Resources are set before the subscription so VipSubscriptionChanged handlers already see
        // the new balance.
        resources.SetResources(e.Money, e.SkillPoints);
        SetVipSubscription(e.VipSubscription);
    }

    private void VkLogin_Failed(ResponseErrorEventArgs e)
    {
        // An error without login data is wrapped with reason NotSpecified; its error type and
        // message are kept.
        var loginError = e as ResponseErrorEventArgs<LoginResponseErrorData>
            ?? new ResponseErrorEventArgs<LoginResponseErrorData>(e.ErrorType, new LoginResponseErrorData { FailureReason = AuthorizationFailureReason.NotSpecified }, e.Message);

        var handler = LoginFailed;
        if (handler != null)
        {
            handler(loginError);
        }
    }

    private void SetVkConnection(SocialNetworkConnectEventArgs e)
    {
        // Only the VK entry is updated here, through SetVkConnection; the per-network
        // SetConnection calls made in Update are not repeated.
        resources.SetResources(e.Balance, e.SkillPoints);
        SocialConnections.SetVkConnection(new VKConnectionData((e.Groups ?? Enumerable.Empty<string>()).ToArray(), long.Parse(e.InternalId)));
    }

    /// <summary>
    /// A player already linked to another VK account is the refusal the VK controller handles
    /// (PlayerConnectedToAnotherVk, naming the army); any other is not specified.
    /// </summary>
    private void VkConnect_Failed(ResponseErrorEventArgs e)
    {
        var connectError = e as ResponseErrorEventArgs<SocialConnectResponseError>;
        var data = new LoginResponseErrorData { FailureReason = AuthorizationFailureReason.NotSpecified };
        // Only the SocialAccountAlreadyExist code is mapped; any other code, or an error of
        // another type, leaves reason NotSpecified and no army name.
        if (connectError != null && connectError.ApiFailureReason.Code == ApiErrorCode.SocialAccountAlreadyExist)
        {
            data.FailureReason = AuthorizationFailureReason.PlayerConnectedToAnotherVk;
            data.DeviceArmyName = connectError.ApiFailureReason.DeviceArmyName;
        }

        var handler = ConnectFailed;
        if (handler != null)
        {
            handler(new ResponseErrorEventArgs<LoginResponseErrorData>(e.ErrorType, data, e.Message));
        }
    }

    private void OnConnectSucceeded()
    {
        var handler = ConnectSucceeded;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnRegistrationSucceeded()
    {
        var handler = RegistrationSucceeded;
        if (handler != null)
        {
            handler();
        }
    }

    private void Registration_Failed(ResponseErrorEventArgs e)
    {
        var authorizationError = e as AuthorizationResponseErrorEventArgs;
        // A registration error that is not an AuthorizationResponseErrorEventArgs, such as a
        // failed VK connect, gets NotSpecified.
        var reason = authorizationError != null ? authorizationError.FailureReason : AuthorizationFailureReason.NotSpecified;

        var handler = RegistrationFailed;
        if (handler != null)
        {
            handler(new ResponseErrorEventArgs<AuthorizationFailureReason>(e.ErrorType, reason, e.Message));
        }
    }
}
