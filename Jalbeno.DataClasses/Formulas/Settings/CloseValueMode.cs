namespace Jalbeno.DataClasses.Formulas.Settings
{
    /// <summary>What the year closing does with the balance above the limit.</summary>
    public enum CloseValueMode
    {
        /// <summary>Paid out.</summary>
        Default = 0,
        PayOut = 1,
        /// <summary>Moved into another account.</summary>
        OtherAccount = 2,
        /// <summary>Carried forward up to the limit, the rest into another account.</summary>
        CalcWithForwardAndDifferentInAccount = 3
    }
}
