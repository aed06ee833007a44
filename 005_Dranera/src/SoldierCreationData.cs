/*
 * Soldier data extended with a price fixed at construction and a settable veteran flag.
 */
using Dranera.PocketTroopers.Common;

public class SoldierCreationData : SoldierData
{
    public SoldierCreationData(SoldierData soldierData, Money price) : base(soldierData)
    {
        this.Price = price;
    }

    public Money Price { get; private set; }
    public bool IsVeteran { get; set; }
}
