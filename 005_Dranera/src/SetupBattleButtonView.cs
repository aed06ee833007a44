/*
 * One mode button on the battle-setup screen. It reports taps through ButtonTap as its serialized
 * BattlePreparationMode. It shows selection by switching the text colour and setting the highlight
 * alpha to 1 or 0, and it shows a count, a refill icon or neither. Initialize resets the text to
 * the default colour, because the deselection in Awake runs before any colours are set.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SetupBattleButtonView : MonoBehaviour
{
    public event Action<BattlePreparationMode> ButtonTap;
    [SerializeField]
    UILabel textLable;

    [SerializeField]
    UILabel valueLable;

    [SerializeField]
    UIEventButton eventButton;

    [SerializeField]
    UISprite highlightSprite;

    [SerializeField]
    BattlePreparationMode buttonType = BattlePreparationMode.AttackSettings;

    [SerializeField]
    UISprite background;

    [SerializeField]
    UISprite refillIcon;

    private Color defaultLableColor;
    private Color highlightLableColor;

    public BattlePreparationMode ButtonType
    {
        get
        {
            return buttonType;
        }
    }

    public bool IsSelected
    {
        get
        {
            // Selection is read back from the sprite alpha rather than stored. Only an alpha
            // within Mathf.Epsilon of 1 counts as selected, so any other code that changes that
            // alpha also changes IsSelected.
            return Mathf.Abs(highlightSprite.alpha - 1) < Mathf.Epsilon;
        }
    }

    protected void Awake()
    {
        SetSelected(false);
        eventButton.Click += OnButtonTap;
    }

    protected void OnDisable()
    {
        // Disabling always clears the highlight, so a re-enabled button starts unselected.
        SetSelected(false);
    }

    public void Initialize(Color defaultColor, Color highlightColor)
    {
        defaultLableColor = defaultColor;
        highlightLableColor = highlightColor;
        textLable.color = defaultColor;
    }

    public void SetValueLabel(int count)
    {
        // InvariantCulture keeps the digits independent of the device locale.
        valueLable.text = count.ToString(CultureInfo.InvariantCulture);
    }

    public void SetupView(Color buttonColor, int count, bool isEnabled)
    {
        background.color = buttonColor;

        // An enabled button with a count above 0 shows the count, an enabled button at 0 shows the
        // refill icon, and a disabled button shows neither. For example, (true, 0) shows only the
        // refill icon.
        if (isEnabled)
        {
            if (count > 0)
            {
                refillIcon.gameObject.SetActive(false);
                valueLable.gameObject.SetActive(true);
                SetValueLabel(count);
            }
            else
            {
                refillIcon.gameObject.SetActive(true);
                valueLable.gameObject.SetActive(false);
            }
        }
        else
        {
            refillIcon.gameObject.SetActive(false);
            valueLable.gameObject.SetActive(false);
        }
    }

    public void SetSelected(bool isSelected)
    {
        Highlight(isSelected);
    }

    void Highlight(bool highlight)
    {
        textLable.color = (highlight ? highlightLableColor : defaultLableColor);
        highlightSprite.alpha = highlight ? 1 : 0;
    }

    void OnButtonTap()
    {
        if (ButtonTap != null)
        {
            ButtonTap(ButtonType);
        }
    }
}
