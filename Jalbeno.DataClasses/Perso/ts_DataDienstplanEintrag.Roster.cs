using System;
using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>What the duty roster view reads and sets of an entry beside its columns.</summary>
    public partial class ts_DataDienstplanEintrag
    {
        /// <summary>The state of the first shift (column Status1).</summary>
        public PlanningStatus Status1 { get; set; }

        /// <summary>The note of the entry (its first shift's note).</summary>
        public string Anmerkung
        {
            get { return Bemerkung; }
            set { Bemerkung = value; }
        }

        public int? AztNr1
        {
            get { return AZTNr1; }
            set { AZTNr1 = value; }
        }

        public int? AztNr2
        {
            get { return AZTNr2; }
            set { AZTNr2 = value; }
        }

        /// <summary>The day of the entry.</summary>
        public Zeitraum Period
        {
            get { return new Zeitraum(Datum.Date); }
        }

        /// <summary>Whether the last save changed nothing but the times of shifts.</summary>
        public bool OnlyShiftTimesHaveChangedOnLastSave { get; private set; }

        private static bool OnlyShiftTimesDiffer(object[] before, object[] after)
        {
            if (before == null || after == null)
                return false;
            bool timesDiffer = false;
            for (int i = 0; i < after.Length; i++)
            {
                if (Equals(before[i], after[i]))
                    continue;
                // The values 3 to 8 are the starts and ends of the three shifts.
                if (i < 3 || i > 8)
                    return false;
                timesDiffer = true;
            }
            return timesDiffer;
        }

        /// <summary>Sets the times of a shift (none clears them).</summary>
        public void SetPeriodOfShift(ts_Schicht shift, Zeitraum? period)
        {
            DateTime? start = period == null ? (DateTime?)null : period.Value.Start;
            DateTime? end = period == null ? (DateTime?)null : period.Value.End;
            switch (shift)
            {
                case ts_Schicht.Schicht1:
                    V1 = start;
                    B1 = end;
                    break;
                case ts_Schicht.Schicht2:
                    V2 = start;
                    B2 = end;
                    break;
                default:
                    V3 = start;
                    B3 = end;
                    break;
            }
        }

        /// <summary>Sets the shift or absence type of a shift (none clears it).</summary>
        public void SetAzTyp(ts_Schicht shift, ts_DataAZTypen type)
        {
            int? key = type == null ? (int?)null : type.AZTNr;
            switch (shift)
            {
                case ts_Schicht.Schicht1:
                    AZTNr1 = key;
                    break;
                case ts_Schicht.Schicht2:
                    AZTNr2 = key;
                    break;
                default:
                    AZTNr3 = key;
                    break;
            }
        }

        /// <summary>The shift with times that starts first; null when no shift has times.</summary>
        public WorkShift GetShiftWithEarliestStart()
        {
            return GetWorkShifts().Where(s => s.Period != null).OrderBy(s => s.Period.Value.Start).FirstOrDefault();
        }

        /// <summary>The shift with times that ends last; null when no shift has times.</summary>
        public WorkShift GetShiftWithLatestEnd()
        {
            return GetWorkShifts().Where(s => s.Period != null).OrderByDescending(s => s.Period.Value.End).FirstOrDefault();
        }

        /// <summary>Saves the entry; false when the database refused.</summary>
        public bool Save()
        {
            string error;
            return Save(out error);
        }
    }
}
