using System;
using UnityEngine;

/// <summary>
/// One side of the evolution popup: the evolving soldier or skill, the price of completing it and,
/// for a running evolution, its remaining time. The button raises ButtonClick.
/// </summary>
public class EvolutionProgressBlock : MonoBehaviour
{
    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    private UISprite iconSprite;

    [SerializeField]
    private UILabel priceLabel;

    [SerializeField]
    private UILabel timerLabel;

    [SerializeField]
    private UIEventButton button;

    private Evolution evolution;

    public event Action ButtonClick;

    public Price Price { get; private set; }

    protected void Awake()
    {
        button.Click += Button_Click;
    }

    protected void Update()
    {
        if (evolution != null)
        {
            timerLabel.text = DateTimeUtility.ToShortSingleString(evolution.TimeRemaining);
        }
    }

    /// <summary>
    /// With a null skill the block shows only the price; with a null evolution no timer.
    /// </summary>
    public void Setup(Skill skill, Price price, Evolution evolution)
    {
        nameLabel.text = skill != null ? skill.Name.ToString() : string.Empty;
        iconSprite.spriteName = skill != null ? skill.Name.ToString() : string.Empty;
        SetupPrice(price, evolution);
    }

    public void Setup(Soldier soldier, Price price, Evolution evolution)
    {
        nameLabel.text = soldier.FullName.ToString();
        iconSprite.spriteName = soldier.Class.ToString();
        SetupPrice(price, evolution);
    }

    private void SetupPrice(Price price, Evolution evolution)
    {
        Price = price;
        this.evolution = evolution;
        priceLabel.text = price.InGameCurrency.Real.ToString();
        timerLabel.gameObject.SetActive(evolution != null);
    }

    private void Button_Click()
    {
        if (ButtonClick != null)
        {
            ButtonClick();
        }
    }
}
