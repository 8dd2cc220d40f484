using System.ComponentModel;

namespace Jalbeno.Chor
{
    /// <summary>What a cast cell of the collective planner shows: a mark, the role names or the shift count.</summary>
    public enum EnsembleCastDisplayStyle
    {
        X,
        [Description("Role names")]
        RoleNames,
        /// <summary>The role names (part 026's name).</summary>
        Name = RoleNames,
        [Description("Shift count")]
        ShiftCount
    }
}
