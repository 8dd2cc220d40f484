using System;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>What may be done with a department's roster.</summary>
    [Flags]
    public enum DienstplanArtenPermission
    {
        None = 0,
        Print = 1,
        /// <summary>The months of the department may be closed.</summary>
        EntitlementClose = 2,
        /// <summary>The cost unit analyses of the department may be made.</summary>
        showAnalysis = 4,
        /// <summary>The wage types (and the persons and bonuses of the analyses) may be viewed.</summary>
        UserGroupEinsehen = 8,
        Read = Print,
        Show = Print,
        MonthClosing = EntitlementClose,
        rw = EntitlementClose,
        ShowSums = showAnalysis,
        DPPrivat = showAnalysis
    }
}
