using System.ComponentModel;

namespace Jalbeno.DataClasses
{
    /// <summary>The validation steps of a cash fund position, in their order.</summary>
    public enum CashFundStatus
    {
        [Description("Not applied")]
        notApplied = 0,
        [Description("Applied")]
        applied = 1,
        [Description("Booked")]
        booked = 2,
        [Description("Closed")]
        closed = 3
    }
}
