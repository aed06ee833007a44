/*
 * Keeps the three counters and changes them only through SetMoney, SetSkillPoints and
 * SetSoldierXP, each of which stores the new value before raising its event, so handlers read the
 * updated property. Add methods add to the current value and set the sum, and PayPrice subtracts.
 * CanCoverPrice and PayPrice choose the counter the same way from the price type, and both skip
 * real-currency prices.
 */
using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// The player's money, skill points (stars) and soldier experience. Every change raises the event
/// of what changed.
/// </summary>
public class PlayerResources : IHasResources, IHasMoney
{
    public PlayerResources()
    {
        // Set directly at construction, so no MoneyUpdated is raised for the starting zero.
        Money = Money.Zero;
    }

    public event Action<MoneyEventArgs> MoneyUpdated;

    public event Action<int> SkillPointsUpdated;

    public event Action<int> SoldierXPUpdated;

    public Money Money { get; private set; }

    public int SkillPoints { get; private set; }

    public int SoldierXP { get; private set; }

    /// <summary>
    /// A real currency price is paid in the store, so it is always covered here.
    /// </summary>
    public bool CanCoverPrice(Price price)
    {
        // Store-paid prices change nothing here, and PayPrice likewise returns at once for them.
        if (price.IsRealCurrency)
        {
            return true;
        }

        switch (price.Type)
        {
            case PriceType.Stars:
                return SkillPoints >= price.ResourceAmount;
            case PriceType.SoldierExperience:
                return SoldierXP >= price.ResourceAmount;
            // Every other price type is compared with the in-game money part of the price.
            default:
                return Money.IsEnough(price.InGameCurrency);
        }
    }

    public bool CanCoverPrice(Money price)
    {
        return CanCoverPrice(Price.FromMoney(price));
    }

    public void PayPrice(Money price)
    {
        PayPrice(Price.FromMoney(price));
    }

    /// <summary>
    /// Subtracts with no coverage check of its own; e.g. a Stars price of 5 with 12 skill points
    /// leaves 7 and raises SkillPointsUpdated with 7.
    /// </summary>
    public void PayPrice(Price price)
    {
        if (price.IsRealCurrency)
        {
            return;
        }

        switch (price.Type)
        {
            case PriceType.Stars:
                SetSkillPoints(SkillPoints - price.ResourceAmount);
                break;
            case PriceType.SoldierExperience:
                SetSoldierXP(SoldierXP - price.ResourceAmount);
                break;
            default:
                SetMoney(Money - price.InGameCurrency);
                break;
        }
    }

    public void AddMoney(Money money)
    {
        SetMoney(Money + money);
    }

    public void AddSkillPoints(int skillPoints)
    {
        SetSkillPoints(SkillPoints + skillPoints);
    }

    public void AddResources(Money money, int skillPoints)
    {
        // Raises MoneyUpdated first, while SkillPoints still holds the old value.
        AddMoney(money);
        AddSkillPoints(skillPoints);
    }

    public void SetMoney(int real, int @virtual)
    {
        SetMoney(new Money(real, @virtual));
    }

    public void SetMoney(Money money)
    {
        Money = money;
        // Copied to a local so the event cannot turn null between the check and the call.
        var handler = MoneyUpdated;
        if (handler != null)
        {
            handler(new MoneyEventArgs(money));
        }
    }

    public void SetResources(Money money, int skillPoints)
    {
        SetMoney(money);
        SetSkillPoints(skillPoints);
    }

    public void SetSkillPoints(int skillPoints)
    {
        SkillPoints = skillPoints;
        var handler = SkillPointsUpdated;
        if (handler != null)
        {
            handler(skillPoints);
        }
    }

    public void SetSoldierXP(int soldierXP)
    {
        SoldierXP = soldierXP;
        var handler = SoldierXPUpdated;
        if (handler != null)
        {
            handler(soldierXP);
        }
    }
}
