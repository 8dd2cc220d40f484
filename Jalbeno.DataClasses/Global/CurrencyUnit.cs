namespace Jalbeno.DataClasses.Global
{
    /// <summary>What a currency counts: money (the unit the rates refer to), or hours, days or weeks.</summary>
    public enum CurrencyUnit
    {
        EUR = 0,
        Stunden = 1,
        Tage = 2,
        Wochen = 3
    }
}
