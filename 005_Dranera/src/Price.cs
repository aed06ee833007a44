using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// What something costs: in-game money, real currency (US dollars), or an amount of another
/// resource (stars, soldier experience).
/// </summary>
public class Price : IComparable<Price>
{
    public Price(int real, int @virtual)
        : this(new Money(real, @virtual))
    {
    }

    public Price(Money money)
    {
        Type = PriceType.Money;
        InGameCurrency = money;
    }

    public Price(decimal realCurrencyPrice)
    {
        Type = PriceType.Money;
        InGameCurrency = Money.Zero;
        RealCurrencyPrice = realCurrencyPrice;
        IsRealCurrency = true;
    }

    public Price(PriceType type, int resourceAmount)
    {
        Type = type;
        InGameCurrency = Money.Zero;
        ResourceAmount = resourceAmount;
    }

    public PriceType Type { get; private set; }

    /// <summary>
    /// The money to pay; zero for a real currency or resource price.
    /// </summary>
    public Money InGameCurrency { get; private set; }

    public bool IsRealCurrency { get; private set; }

    public decimal RealCurrencyPrice { get; private set; }

    public decimal USDPrice
    {
        get { return RealCurrencyPrice; }
    }

    /// <summary>
    /// The amount of stars or soldier experience to pay.
    /// </summary>
    public int ResourceAmount { get; private set; }

    public static Price FromMoney(Money money)
    {
        return new Price(money);
    }

    /// <summary>
    /// Real currency prices compare by amount, money prices by gold and then cash, resource prices
    /// by amount.
    /// </summary>
    public int CompareTo(Price other)
    {
        if (other == null)
        {
            return 1;
        }

        if (IsRealCurrency || other.IsRealCurrency)
        {
            return RealCurrencyPrice.CompareTo(other.RealCurrencyPrice);
        }

        if (Type == PriceType.Money && other.Type == PriceType.Money)
        {
            int result = InGameCurrency.Real.CompareTo(other.InGameCurrency.Real);
            return result != 0 ? result : InGameCurrency.Virtual.CompareTo(other.InGameCurrency.Virtual);
        }

        return ResourceAmount.CompareTo(other.ResourceAmount);
    }

    public override string ToString()
    {
        if (IsRealCurrency)
        {
            return string.Format("{0} USD", RealCurrencyPrice);
        }

        return Type == PriceType.Money ? InGameCurrency.ToString() : string.Format("{0} {1}", ResourceAmount, Type);
    }
}
