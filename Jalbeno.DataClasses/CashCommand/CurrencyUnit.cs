namespace Jalbeno.DataClasses.CashCommand
{
    /// <summary>What a currency counts: money, or hours, days or weeks.</summary>
    public enum CurrencyUnit
    {
        Currency = 0,
        Stunden = 1,
        Tage = 2,
        Wochen = 3
    }
}
