/*
 * Binds the battle HUD to a Battle. Initialize fills both health bars with squad names and health
 * ratios, and SetHealthBarValue updates one bar as a squad changes. Speed-up button clicks are
 * passed out through the SpeedUp event. In battles with several waves, the defender label shows a
 * localized wave counter instead of the squad name.
 */
using System;
using UnityEngine;
using Dranera.PocketTroopers.Common.Simulation;

public class BattleView : MonoBehaviour
{
    [SerializeField]
    UITransparentEventButton speedUpButton;

    [SerializeField]
    UILabel speedUpValueLabel;

    [SerializeField]
    BattleHealthBarView attackerHealthBar;

    [SerializeField]
    BattleHealthBarView defenderHealthBar;

    public event Action SpeedUp;

    void Awake()
    {
        speedUpButton.Click += SpeedUpButtonClick;
    }

    /// <summary>
    /// Names and health ratios come from the Attacker camp and the Defender camp.
    /// </summary>
    public void Initialize(Battle battle)
    {
        BattleSquad attackerSquad = battle.GetSquad(Camp.Attacker);
        BattleSquad defenderSquad = battle.GetSquad(Camp.Defender);

        attackerHealthBar.Text = attackerSquad.Name;
        defenderHealthBar.Text = GetDefenderText(battle);
        SetHealthBarValue(attackerSquad);
        SetHealthBarValue(defenderSquad);
    }

    /// <summary>
    /// Writes the given string into the speed-up label without formatting.
    /// </summary>
    public void SetSpeedUpValue(string name)
    {
        speedUpValueLabel.text = name;
    }

    public void SetHealthBarValue(IBattleSquad squad)
    {
        Camp faction = squad.Camp;
        float health = squad.Health;
        float maxHealth = squad.MaxHealth;
        // For example, 30 health of 120 gives 0.25. A maxHealth of 0 gives infinity or NaN through
        // float division.
        var healthRatio = health / maxHealth;

        // Only Attacker goes to the attacker bar; every other camp updates the defender bar.
        if (faction == Camp.Attacker)
        {
            attackerHealthBar.HealthValue = healthRatio;
            return;
        }

        defenderHealthBar.HealthValue = healthRatio;
    }

    public void Hide()
    {
        defenderHealthBar.Hide();
        attackerHealthBar.Hide();
        speedUpButton.gameObject.SetActive(false);
    }

    string GetDefenderText(Battle battle)
    {
        BattleSquad defenderSquad = battle.GetSquad(Camp.Defender);
        string textForDefender;

        // With more than one wave, the WaveNameTemplate translation is formatted with CurrentWave
        // as argument 0 and WavesCount as argument 1.
        if (battle.WavesCount > 1)
        {
            string template = Loc.GetTranslation("Battle", "WaveNameTemplate");
            textForDefender = string.Format(template, battle.CurrentWave, battle.WavesCount);
        }
        else
        {
            textForDefender = defenderSquad.Name;
        }

        return textForDefender;
    }

    void SpeedUpButtonClick()
    {
        // Copying to a local means an unsubscribe between the null check and the call cannot null
        // the delegate being invoked.
        var handler = SpeedUp;
        if (handler != null)
        {
            handler();
        }
    }
}
