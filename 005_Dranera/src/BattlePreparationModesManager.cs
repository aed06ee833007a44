using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Switches the modes of a wave preparation (attack settings, healing, resurrection, air strike,
/// friend help). Each mode is a child object implementing IBattlePreparationMode; the current one
/// is active, the others are not. A mode without such an object is not available.
/// </summary>
public class BattlePreparationModesManager : Singleton<BattlePreparationModesManager>
{
    private IBattlePreparationMode[] modes = new IBattlePreparationMode[0];

    private bool isWavePreparationActive;

    public event Action<IBattlePreparationMode> ModeSwitched;

    public BattleSquadPreparation BattlePreparation { get; private set; }

    public BattlePreparationMode DefaultMode
    {
        get { return BattlePreparationMode.AttackSettings; }
    }

    public BattlePreparationMode CurrentMode { get; private set; }

    public BattlePreparationMode[] AvailableModes
    {
        get { return modes.Select(mode => mode.Mode).ToArray(); }
    }

    public void Initialize(BattleSquadPreparation battlePreparation)
    {
        BattlePreparation = battlePreparation;
        modes = GetComponentsInChildren<MonoBehaviour>(true).OfType<IBattlePreparationMode>().ToArray();
        foreach (IBattlePreparationMode mode in modes)
        {
            ((MonoBehaviour)mode).gameObject.SetActive(false);
        }
    }

    public bool IsModeAvailable(BattlePreparationMode mode)
    {
        return GetMode(mode) != null;
    }

    public void ActivateBattleWavePreparation()
    {
        isWavePreparationActive = true;
    }

    /// <summary>
    /// Turns the current mode off; SwitchToMode does nothing until the preparation is activated
    /// again.
    /// </summary>
    public void DeactivateBattleWavePreparation()
    {
        SetModeActive(CurrentMode, false);
        isWavePreparationActive = false;
    }

    public void SwitchToMode(BattlePreparationMode mode)
    {
        if (!isWavePreparationActive)
        {
            return;
        }

        SetModeActive(CurrentMode, false);
        CurrentMode = mode;
        SetModeActive(mode, true);

        IBattlePreparationMode modeObject = GetMode(mode);
        Action<IBattlePreparationMode> handler = ModeSwitched;
        if (modeObject != null && handler != null)
        {
            handler(modeObject);
        }
    }

    private IBattlePreparationMode GetMode(BattlePreparationMode mode)
    {
        return modes.FirstOrDefault(item => item.Mode == mode);
    }

    private void SetModeActive(BattlePreparationMode mode, bool isActive)
    {
        IBattlePreparationMode modeObject = GetMode(mode);
        if (modeObject != null)
        {
            ((MonoBehaviour)modeObject).gameObject.SetActive(isActive);
        }
    }
}
