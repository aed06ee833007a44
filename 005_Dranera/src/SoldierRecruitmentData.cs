using Dranera.PocketTroopers.Common;

/// <summary>
/// A rookie offered on the recruitment field, with the price of recruiting it.
/// </summary>
public class SoldierRecruitmentData : SoldierCreationData
{
    public SoldierRecruitmentData(SoldierData soldierData, Money price)
        : base(soldierData, price)
    {
    }
}
