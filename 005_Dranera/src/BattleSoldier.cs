using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// A soldier of a battle squad as the playback shows it: who it is, how it looks, where it stands
/// and its health. Build it from the soldier info the battle starts with; the playback changes
/// the health and raises HealthChanged.
/// </summary>
public class BattleSoldier
{
    public BattleSoldier(SoldierInfo soldierInfo)
    {
        Identity = soldierInfo.Identity;
        Class = soldierInfo.Class;
        Genome = soldierInfo.Genome;
        Position = soldierInfo.StartPosition;
        Weapon = soldierInfo.StartWeapon;
        MaxHealth = soldierInfo.MaxHealth;
        Health = soldierInfo.IsDead ? 0 : soldierInfo.Health;
    }

    public event Action<BattleSoldier> HealthChanged;

    public SoldierIdentity Identity { get; private set; }

    public SoldierClass Class { get; private set; }

    public Genome Genome { get; private set; }

    public Position Position { get; set; }

    public WeaponName Weapon { get; set; }

    public int Health { get; private set; }

    public int MaxHealth { get; private set; }

    public bool IsDead
    {
        get { return Health <= 0; }
    }

    /// <summary>
    /// Adds the amount (negative for damage); the health stays between 0 and MaxHealth.
    /// </summary>
    public void ChangeHealth(int amount)
    {
        Health = Math.Max(0, Math.Min(MaxHealth, Health + amount));
        OnHealthChanged();
    }

    /// <summary>
    /// A health bonus raises the maximum and the health by the same amount.
    /// </summary>
    public void AddMaxHealth(int amount)
    {
        MaxHealth += amount;
        Health += amount;
        OnHealthChanged();
    }

    private void OnHealthChanged()
    {
        Action<BattleSoldier> handler = HealthChanged;
        if (handler != null)
        {
            handler(this);
        }
    }
}
