/*
 * Repair dialog view for one broken skill. Setup fills in the skill preview and the master-repair
 * star price and chooses which buttons are visible. Clicks are passed on unchanged as the
 * MasterRepairSelected, SelfRepairSelected and AdsRepairSelected events. The grey self-repair
 * button raises no event and only shows a localized hint.
 */
using System;
using Dranera.PocketTroopers;
using UnityEngine;

public sealed class SkillRepairView : MonoBehaviour
{
	/// <summary>
	/// Widths of the resizer widget without and with the ads pane.
	/// </summary>
	private const int MIN_WIDTH = 1222;
	private const int MAX_WIDTH = 1750;

	[SerializeField]
	private UIEventButton masterRepairButton;

	[SerializeField]
	private UIEventButton selfRepairButton;

    [SerializeField]
    private UIEventButton greySelfRepairButton;

    [SerializeField]
    private UIEventButton adsRepairButton;

	[SerializeField]
	private SkillView skillView;

	[SerializeField]
	private PriceView masterRepairPriceView;

    [SerializeField]
    private GameObject adsPaneRoot;

    [SerializeField]
    private UIWidget resizer;

	public event Action MasterRepairSelected;

    public event Action SelfRepairSelected;

    public event Action AdsRepairSelected;

    private void Awake()
    {
        selfRepairButton.Click += OnSelfRepairSelected;
        masterRepairButton.Click += OnMasterRepairSelected;
        greySelfRepairButton.Click += GreySelfRepairButton_Click;
        adsRepairButton.Click += OnAdsRepairSelected;
    }

    public void Setup(BrokenSkill brokenSkill, bool adsRepairAvailable)
    {
        var configProvider = new GameConfigProvider();
        Skill skill = brokenSkill.Skill;
        int masterRepairCost = configProvider.GetMasterRepairCost(skill);
        masterRepairPriceView.ShowPrice(new Price(PriceType.Stars, masterRepairCost));
        skillView.Initialize(skill);
        skillView.IsInteractive = false;
        // Self repair needs a skill above level 1; at level 1 the grey button takes its place and
        // only shows the hint.
        bool selfRepairAvailable = skill.Level > 1;

        selfRepairButton.gameObject.SetActive(selfRepairAvailable);
        greySelfRepairButton.gameObject.SetActive(!selfRepairAvailable);

        adsPaneRoot.SetActive(adsRepairAvailable);
		// The panel widens from 1222 to 1750 only when the ads pane is shown.
		resizer.width = adsRepairAvailable ? MAX_WIDTH : MIN_WIDTH;
    }

    private void GreySelfRepairButton_Click()
    {
        string translation = Loc.GetTranslation("Hints", "SkillSelfRepairHint");
        Singleton<UIHintController>.Instance.ShowHint(translation, Color.white);
    }

    private void OnSelfRepairSelected()
    {
        var evt = SelfRepairSelected;
        if (evt != null)
        {
            evt();
        }
    }

    private void OnMasterRepairSelected()
    {
        var evt = MasterRepairSelected;
        if (evt != null)
        {
            evt();
        }
    }

    private void OnAdsRepairSelected()
    {
        var evt = AdsRepairSelected;
        if (evt != null)
        {
            evt();
        }
    }
}
