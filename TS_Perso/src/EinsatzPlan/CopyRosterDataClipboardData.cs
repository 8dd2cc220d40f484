using System;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Daten, die in den Windows-Zwischenablagen-Bereich gelegt werden, wenn ein Eintrag aus dem
    /// Dienstplan kopiert wird.
    /// </summary>
    [Serializable]
    public class CopyRosterDataClipboardData
    {
        [CanBeNull]
        public WorkShift Shift { get; set; }
        [CanBeNull]
        public string Note{ get; set; }
    }
}
