namespace Jalbeno.DataClasses
{
    /// <summary>The validation steps of a cash fund position, in their order.</summary>
    public enum CashFundStatus
    {
        notApplied = 0,
        applied = 1,
        booked = 2,
        closed = 3
    }
}
