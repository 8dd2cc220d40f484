namespace Jalbeno.DataClasses.Personal
{
    /// <summary>Whether a currency is the home currency or a foreign one.</summary>
    public enum CurrencyUnit
    {
        HomeCurrency = 0,
        ForeignCurrency = 1
    }
}
