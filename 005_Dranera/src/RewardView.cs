/*
 * Show stores the reward and activates the object. It then either starts the CountUp coroutine or
 * goes straight to the final figures. CountUp writes the labels each frame with the share of
 * animationTime that has passed, and it ends by calling FinishShowing. Callers also use
 * FinishShowing to skip the count. IsShowAnimationFinished is false only while a count is running.
 */
using System.Collections;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// A reward: gold, cash, skill points, soldier experience and rating. Shown animated, the figures
/// count up from zero over the animation time; FinishShowing shows the final figures at once.
/// </summary>
public class RewardView : MonoBehaviour
{
    [SerializeField]
    private UILabel goldLabel;

    [SerializeField]
    private UILabel cashLabel;

    [SerializeField]
    private UILabel skillPointsLabel;

    [SerializeField]
    private UILabel soldierExperienceLabel;

    [SerializeField]
    private UILabel ratingLabel;

    [SerializeField]
    private float animationTime = 1f;

    private PlayerReward reward;

    public bool IsShowAnimationFinished { get; private set; }

    public void Show(PlayerReward reward, bool isAnimated)
    {
        this.reward = reward;
        gameObject.SetActive(true);
        // Stops an earlier count so two coroutines never write the labels at once.
        StopAllCoroutines();

        if (isAnimated)
        {
            IsShowAnimationFinished = false;
            StartCoroutine(CountUp());
        }
        else
        {
            FinishShowing();
        }
    }

    public void FinishShowing()
    {
        // Stopping here lets a caller skip mid-count without the coroutine overwriting the final
        // figures.
        StopAllCoroutines();
        SetFigures(1f);
        IsShowAnimationFinished = true;
    }

    private IEnumerator CountUp()
    {
        float elapsed = 0f;
        // If animationTime is zero or less, the loop never runs and the final figures appear at
        // once.
        while (elapsed < animationTime)
        {
            // For example, with animationTime 1, elapsed 0.25 and 400 gold, the gold label shows
            // 100.
            SetFigures(elapsed / animationTime);
            yield return null;
            // Added after the yield, so the first frame always shows zero.
            elapsed += Time.deltaTime;
        }

        FinishShowing();
    }

    private void SetFigures(float share)
    {
        // A reward without Money counts as zero gold and zero cash.
        Money money = reward.Money ?? Money.Zero;
        goldLabel.text = Mathf.RoundToInt(money.Real * share).ToString();
        cashLabel.text = Mathf.RoundToInt(money.Virtual * share).ToString();
        skillPointsLabel.text = Mathf.RoundToInt(reward.SkillPoints * share).ToString();
        soldierExperienceLabel.text = Mathf.RoundToInt(reward.SoldierXP * share).ToString();
        ratingLabel.text = Mathf.RoundToInt(reward.GameRating * share).ToString();
    }
}
