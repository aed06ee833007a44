/*
 * Turns a set of player rewards into skill plates inside the chest view and shows that view; a
 * reward without a skill produces no plate. Each plate gets a popup opener: opening the popup
 * hides the chest view, and closing it shows the view again shortly after. The exit button appears
 * only once the view reports that every plate is opened. Cleanup destroys the plates and hides the
 * exit button, ready for the next chest.
 */
using Dranera.PocketTroopers.Common;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens a chest with a presented reward
/// </summary>
public class ChestPresenter : MonoBehaviour
{
    [SerializeField]
    private ChestView view;

    [SerializeField]
    private GameObject rewardPlatePrefab;

    [SerializeField]
    private Camera interactionCamera;

    [SerializeField]
    private GameObject exitButton;

    private List<ChestPlateView> plates;

    private void Start()
    {
        view.AllPlatesOpened += View_AllPlatesOpened;
        exitButton.SetActive(false);
    }

    public void ShowRewardBox(IEnumerable<PlayerReward> reward)
    {
        // GetRewardPlates also stores the new list in the plates field, so this assignment points
        // the field at that same list.
        plates = GetRewardPlates(reward);
        view.Initialize(plates, ChestType.LegendaryBig);
        view.gameObject.SetActive(true);
    }

    public void Cleanup()
    {
        if (plates != null)
        {
            foreach (var plate in plates)
            {
                // Unity's bool check on the component skips plates whose GameObject has already
                // been destroyed elsewhere.
                if (plate)
                {
                    // Destroy only takes effect at the end of the frame, so deactivating first
                    // hides the plate immediately.
                    plate.gameObject.SetActive(false);
                    Destroy(plate.gameObject);
                }
            }
            plates.Clear();
        }

        exitButton.SetActive(false);
    }

    private List<ChestPlateView> GetRewardPlates(IEnumerable<PlayerReward> rewards)
    {
        plates = new List<ChestPlateView>();

        foreach (var reward in rewards)
        {
            var skill = this.GetSkill(reward);
            if (skill != null)
            {
                var plate = this.CreateRewardPlate();
                plate.SetCamera(this.interactionCamera);

                IInfoPopupOpener infoPopupOpener = new SkillInfoPopupOpener(skill);
                infoPopupOpener.Closed += new Action(this.InfoPopup_Closed);
                infoPopupOpener.Opened += new Action(this.InfoPopup_Opened);

                plate.Setup(skill.Name.ToString(), this.GetSkillBackground(skill.Name), infoPopupOpener);
                this.plates.Add(plate);
            }
        }

        return plates;
    }

    private ChestPlateView CreateRewardPlate()
    {
        // The prefab must carry a ChestPlateView, or GetComponent returns null and the SetCamera
        // call on the result throws.
        var item = (GameObject)Instantiate(rewardPlatePrefab);
        item.transform.localScale = Vector3.one * 0.01f;
        item.transform.parent = view.transform;
        item.SetActive(false);

        return item.GetComponent<ChestPlateView>();
    }

    private Skill GetSkill(PlayerReward reward)
    {
        // Only the first skill of the first skill group is mapped; an empty Skills list or an
        // empty first group gives null.
        if (reward.Skills.Count > 0)
        {
            foreach (var skill in reward.Skills[0])
            {
                return EntitiesDtoMapper.ToEntity(skill);
            }
        }

        return null;
    }

    private int GetRealMoney(PlayerReward reward)
    {
        return reward.Money != null ? reward.Money.Real : 0;
    }

    private int GetVirtualMoney(PlayerReward reward)
    {
        return reward.Money != null ? reward.Money.Virtual : 0;
    }

    private string GetIconBackground(PlayerReward reward)
    {
        string background = string.Empty;

        return background;
    }

    private string GetSkillBackground(SkillName skill)
    {
        var background = new GameConfigProvider();
        return background.GetSkillBackgroundColor(skill);
    }

    private void EnableView()
    {
        view.gameObject.SetActive(true);
    }

    private void DisableView()
    {
        view.gameObject.SetActive(false);
    }

    private void InfoPopup_Closed()
    {
        // Invoke finds the method by name, so renaming EnableView would silently stop the view
        // from coming back after the popup closes.
        Invoke("EnableView", 0.1f);
    }

    private void InfoPopup_Opened()
    {
        this.DisableView();
    }

    private void View_AllPlatesOpened()
    {
        exitButton.gameObject.SetActive(true);
    }
}
