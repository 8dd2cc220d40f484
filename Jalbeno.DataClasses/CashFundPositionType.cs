namespace Jalbeno.DataClasses
{
    /// <summary>The kinds of cash fund positions.</summary>
    public enum CashFundPositionType
    {
        /// <summary>A deposit into the fund.</summary>
        Einlage = 0,
        /// <summary>A booking on the fund's cost centre.</summary>
        costcenter = 1,
        /// <summary>The transfer of the rest to an order, which closes the fund.</summary>
        ToOrder = 2
    }
}
