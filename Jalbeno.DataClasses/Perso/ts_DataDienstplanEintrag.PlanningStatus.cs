using System;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanEintrag
    {
        /// <summary>The state of the first shift of an entry (Status1): how it came about and, for absences, its notification.</summary>
        [Flags]
        public enum PlanningStatus
        {
            /// <summary>Made by the program (e.g. from a cycle or an absence).</summary>
            GENERATED = 0,
            /// <summary>Entered by a user.</summary>
            USER_DEFINED = 1,
            /// <summary>An absence applied for.</summary>
            Beantragt_256 = 256,
            /// <summary>An absence granted.</summary>
            Genehmigt_512 = 512,
            /// <summary>A sickness reported.</summary>
            Krank_1024 = 1024,
            /// <summary>The return from a sickness reported.</summary>
            ReturnFromHealth = 2048
        }
    }
}
