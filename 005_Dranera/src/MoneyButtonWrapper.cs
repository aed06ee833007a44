using System;
using UnityEngine;

/// <summary>
/// A button that shows the price of what it buys.
/// </summary>
public sealed class MoneyButtonWrapper : MonoBehaviour
{
    [SerializeField]
    private UIEventButton button;

    [SerializeField]
    private PriceView priceView;

    public event Action Click;

    private void Awake()
    {
        button.Click += Button_Click;
    }

    public void SetPrice(Price price)
    {
        priceView.ShowPrice(price);
    }

    private void Button_Click()
    {
        var handler = Click;
        if (handler != null)
        {
            handler();
        }
    }
}
