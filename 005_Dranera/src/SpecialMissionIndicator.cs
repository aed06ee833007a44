/*
 * Shows or hides a boss mission indicator depending on whether the player has boss missions, and
 * refreshes its timer label every frame while the indicator is visible. It follows
 * BossMissionsChanged only between OnEnable and OnDisable, and the first OnEnable or Show call
 * hides the indicator once before any state is applied.
 */
using System;
using UnityEngine;

/// <summary>
/// This class is responsible for displaing time till end(expire) of current Bosses.
/// </summary>
public class SpecialMissionIndicator : MonoBehaviour
{
    [SerializeField]
    protected GameObject indicator;

    [SerializeField]
    protected UILabel timerLabel;

    private bool isInitialized = false;

    private static Bosses Bosses
    {
        get { return GameContext.Game.Player.Bosses; }
    }

    protected void OnEnable()
    {
        if (!isInitialized)
        {
            Initialize();
        }

        UpdateSpecialMissionIndicator(Bosses);
        // Refreshes before subscribing, so the indicator reflects missions that changed while this
        // component was disabled.
        Bosses.BossMissionsChanged += UpdateSpecialMissionIndicator;
    }

    protected void OnDisable()
    {
        Bosses.BossMissionsChanged -= UpdateSpecialMissionIndicator;
    }

    protected void Update()
    {
        if (indicator.activeSelf && Bosses.HasMissions)
        {
            var bosses = Bosses.GetBosses();
            // Each boss with time left writes the label in turn, so the label shows the last such
            // boss in GetBosses order every frame.
            foreach (BossOpponent mission in bosses)
            {
                if (mission != null && mission.TimeRemaining > TimeSpan.Zero)
                {
                    UpdateTimerLabel(mission.TimeRemaining);
                }        
            }
        }
    }

    public void Show()
    {
        if (!isInitialized)
        {
            Initialize();
        }

        var player = GameContext.Game.Player;
        bool isSpecialMissionsAvailable = player.Bosses.HasMissions;

        // Show only switches the indicator on; with no missions it leaves the current state as it
        // is, and turning it off is done by Hide.
        if (isSpecialMissionsAvailable && indicator != null)
        {
            indicator.SetActive(true);
        }
    }

    public void Hide()
    {
        if (indicator != null)
        {
            indicator.SetActive(false);
        }
    }

    private void UpdateSpecialMissionIndicator(Bosses bosses)
    {
        if (bosses.HasMissions)
        {
            Show();
        }
        else
        {
            Hide();
        }
    }

    private void UpdateTimerLabel(TimeSpan timeRemaining)
    {
        string timeRemainingString = DateTimeUtility.ToShortString(timeRemaining);
        timerLabel.text = timeRemainingString;
    }

    private void Initialize()
    {
        if (indicator != null)
        {
            indicator.SetActive(false);
        }

        isInitialized = true;
    }
}
