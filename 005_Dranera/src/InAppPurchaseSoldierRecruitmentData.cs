using Dranera.PocketTroopers.Common;

/// <summary>
/// A rookie that is recruited by buying its in-app product (a legendary rookie).
/// </summary>
public class InAppPurchaseSoldierRecruitmentData : SoldierRecruitmentData
{
    public InAppPurchaseSoldierRecruitmentData(SoldierData soldierData, Money price)
        : base(soldierData, price)
    {
    }
}
