using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// Holder of the player's money and skill points: reads, changes and pays prices from them.
/// </summary>
public interface IHasResources
{
    event Action<MoneyEventArgs> MoneyUpdated;

    Money Money { get; }

    int SkillPoints { get; }

    bool CanCoverPrice(Price price);

    bool CanCoverPrice(Money price);

    void PayPrice(Price price);

    void PayPrice(Money price);

    void AddMoney(Money money);

    void AddSkillPoints(int skillPoints);

    void AddResources(Money money, int skillPoints);

    void SetMoney(Money money);

    void SetResources(Money money, int skillPoints);
}
