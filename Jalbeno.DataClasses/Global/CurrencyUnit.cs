namespace Jalbeno.DataClasses.Global
{
    /// <summary>What a currency counts: money (the unit the rates refer to, the home currency), hours, days or weeks, or a foreign currency.</summary>
    public enum CurrencyUnit
    {
        EUR = 0,
        Stunden = 1,
        Tage = 2,
        Wochen = 3,
        HomeCurrency = EUR,
        /// <summary>A foreign currency fees can be agreed in (part 023).</summary>
        ForeignCurrency = 4
    }
}
