/*
 * Scene view of one improvement in a military-base room. It exposes the improvement's serialized
 * identity, shows or hides its GameObject, plays upgrade feedback, and reads names and
 * descriptions from a configuration created in Awake. The level comes from the current player's
 * military base.
 */
using Dranera.PocketTroopers.Common;
using UnityEngine;

[SelectionBase]
public class RoomItemView : MonoBehaviour
{
    [SerializeField]
    protected RoomImprovementName improvementName;

    [SerializeField]
    protected RoomName room;

    [SerializeField]
    protected ParticleSystem upgradeEffect;

    [SerializeField]
    protected Animation upgradeAnimation;

    private IMilitaryBaseConfiguration militaryBaseConfiguration;

    public RoomImprovementName ImprovementName
    {
        get
        {
            return this.improvementName;
        }
    }

    public RoomName Room
    {
        get
        {
            return this.room;
        }
    }

    public bool IsVisible { get; private set; }

    protected string ImprovementDescription
    {
        get
        {
            // The description depends on the current level, so it changes after an upgrade.
            return this.militaryBaseConfiguration.GetImprovementDescription(this.room, this.improvementName, this.ImprovementLevel);
        }
    }

    protected string ImprovementDisplayName
    {
        get
        {
            return this.militaryBaseConfiguration.GetImprovementDisplayName(this.room, this.improvementName);
        }
    }

    protected int ImprovementLevel
    {
        get
        {
            RoomImprovement improvement = GameContext.Game.Player.MilitaryBase.GetImprovement(this.improvementName);
            // An improvement the player does not yet have counts as level 0.
            if (improvement != null)
            {
                return improvement.Level;
            }

            return 0;
        }
    }

    protected virtual void Awake()
    {
        // The description and name properties depend on this configuration, so they are only
        // usable after Awake.
        this.militaryBaseConfiguration = new GameConfigProvider();
    }

    public void SetState(bool visible)
    {
        // IsVisible mirrors the requested state, while activating or deactivating the object hides
        // the whole view.
        this.IsVisible = visible;
        this.gameObject.SetActive(visible);
    }

    public void PlayUpgradeAnimation()
    {
        // Unity's bool test skips components that are unassigned or destroyed. The UI upgrade
        // sound plays either way.
        if (this.upgradeEffect)
        {
            this.upgradeEffect.Play();
        }

        if (this.upgradeAnimation)
        {
            this.upgradeAnimation.Play();
        }

        PersistentGenericSingleton<AudioController>.Instance.PlayUISfx(AudioKeys.UISfx.Upgrade);
    }
}
