/*
 * Shows a signed reward amount in a label, or hides the item when the amount is zero. When
 * animated, the label counts from zero toward the target in fixed steps, and
 * ValueAnimationFinished is raised at the end. That event is also raised at once for an animated
 * zero, so waiting listeners are not left hanging. The format "+#;-#;0" shows 5 as "+5", -3 as
 * "-3" and 0 as "0".
 */
using System;
using System.Collections;
using UnityEngine;

public sealed class RewardItemView : MonoBehaviour
{
    private const int SMALL_DELTA_TIME_BORDER = 3;
    private const int BIG_DELTA_TIME_BORDER = 10;
    private const float SMALL_DELTA_TIME = 0.3f;
    private const float BIG_DELTA_TIME = 0.7f;
    private const int MAX_ANIMATION_STEP = 10;

    [SerializeField]
    private UILabel rewardValue;

    [SerializeField] 
    private RewardItemType type = RewardItemType.GameRating;

    public event Action ValueAnimationFinished;

    public RewardItemType Type
    {
        get { return type; }
    }

    public void SetRewardValue(int value, bool isAnimated = false)
    {
        if (value != 0)
        {
            Show();
            if (isAnimated)
            {
                // Running coroutines are not stopped here, unlike the non-animated branch below.
                StartCoroutine(ValueAnimationCoroutine(value));
            }
            else
            {
                StopAllCoroutines();
                rewardValue.text = value.ToString("+#;-#;0");
            }
        }
        else
        {
            Hide();
            if (isAnimated)
            {
                OnValueAnimationFinished();
            }
        }
    }

    private void Show()
    {
        gameObject.SetActive(true);
        rewardValue.gameObject.SetActive(true);
    }

    private void Hide()
    {
        gameObject.SetActive(false);
        rewardValue.gameObject.SetActive(false);
    }

    private IEnumerator ValueAnimationCoroutine(int value)
    {
        int sign = value > 0 ? 1 : -1;
        int deltaValue = Mathf.Abs(value);
        int stepOffset = GetStepOffset(deltaValue);
        float deltaTime = GetDeltaTime(deltaValue);

        int newValue = 0;
        // The loop stops once the shown value reaches or passes the target. For 25 the step is 2,
        // so the label shows +2, +4 and so on up to +26, then the exact value is written after the
        // loop.
        while (newValue * sign < value * sign)
        {
            newValue += stepOffset * sign;
            rewardValue.text = newValue.ToString("+#;-#;0");
            // Subtracts the current frame's duration from the wait, so each step takes about
            // deltaTime including the frame.
            float realDeltaTime = deltaTime - Time.deltaTime;
            yield return new WaitForSeconds(realDeltaTime);
        }

        rewardValue.text = value.ToString("+#;-#;0");

        OnValueAnimationFinished();
    }

    private static float GetDeltaTime(int deltaValue)
    {
        float deltaTime;

        // Amounts up to 3 wait 0.3 s per step. From 4 to 10 the whole count takes about 0.7 s, so
        // 7 waits 0.1 s per step. Above 10 each step waits 0.07 s.
        if (deltaValue <= SMALL_DELTA_TIME_BORDER)
        {
            deltaTime = SMALL_DELTA_TIME;
        }
        else if (deltaValue <= BIG_DELTA_TIME_BORDER)
        {
            deltaTime = BIG_DELTA_TIME / deltaValue;
        }
        else
        {
            deltaTime = BIG_DELTA_TIME / MAX_ANIMATION_STEP;
        }

        return deltaTime;
    }

    private int GetStepOffset(float deltaValue)
    {
        // Amounts up to 10 count by one. Larger ones step by a tenth, truncated, so 25 steps by 2.
        if (deltaValue <= SMALL_DELTA_TIME_BORDER || deltaValue <= BIG_DELTA_TIME_BORDER)
        {
            return 1;
        }

        return (int)(deltaValue / MAX_ANIMATION_STEP);
    }

    private void OnValueAnimationFinished()
    {
        var handler = ValueAnimationFinished;
        if (handler != null)
        {
            handler();
        }
    }
}
