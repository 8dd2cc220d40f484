namespace Jalbeno.DataClasses.Global
{
    /// <summary>The currency the rates of a currency refer to.</summary>
    public enum CurrencyUnit
    {
        EUR = 0
    }
}
