using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// The player's profile as the server sent it (PlayerDTO), in the client's data classes. A part
/// the server did not send is null.
/// </summary>
public class PlayerProfileData
{
    public string Id { get; set; }

    public string Name { get; set; }

    public string AuthToken { get; set; }

    public string Country { get; set; }

    public Money Money { get; set; }

    public int SkillPoints { get; set; }

    public int SoldierXP { get; set; }

    public int GameRating { get; set; }

    public int BattlesWon { get; set; }

    public int IAPCount { get; set; }

    /// <summary>
    /// How much the player's rewards are multiplied by (the purchased gold multiplier).
    /// </summary>
    public double RevenueMultiplier { get; set; }

    public ArmyData Army { get; set; }

    public IList<SkillSlot> ArsenalSlots { get; set; }

    public TrainingFieldData TrainingField { get; set; }

    public MilitaryBaseDTO MilitaryBase { get; set; }

    public DateTime StrongBoxLastCollect { get; set; }

    public CampaignProgressData CampaignProgressData { get; set; }

    public FarmProgressDTO FarmProgress { get; set; }

    public BossProgressDTO BossProgress { get; set; }

    public LadderProgressDTO LadderProgress { get; set; }

    public VipCampaignProgressDTO VipCampaignProgress { get; set; }

    /// <summary>
    /// The mission the player is in the middle of, or null.
    /// </summary>
    public BattlePreparingStateData CurrentMissionData { get; set; }

    public BattlePreparingStateData BattlePreparingStateData
    {
        get { return CurrentMissionData; }
    }

    public VipSubscription VipSubscription { get; set; }

    public SocialConnectionsDTO SocialConnections { get; set; }

    public InventoryData Inventory { get; set; }
}
