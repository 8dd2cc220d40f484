/*
 * Marks a shift of an entry in red text where it differs from the entry for the same contract and
 * date in the duty-roster rows supplied by the injected manager. Shift and font styles do not
 * vary: an empty style name and a regular font are always returned.
 */
namespace Jalbeno.Perso.EinsatzPlan {
    using System;

    using Jalbeno.DataClasses.Perso;
    using Jalbeno.Framework;
    using System.Drawing;

    public class ComparerDutyRosterStyleManager : IDutyRosterStyleManager {
        private readonly IDutyRosterManager m_dutyRosterManager;
        public ComparerDutyRosterStyleManager(IDutyRosterManager dutyRosterManager) {
            m_dutyRosterManager = dutyRosterManager;
        }
        
        public string GetShiftStyle(ts_DataDienstplanArten department, IDataDienstplanEintrag entry, ts_Schicht shift) {
            return String.Empty;
        }

        /// <summary>
        /// The foreground is also red when the duty roster has no entry for that date. Shifts 1 and
        /// 2 compare the V, B and Azt values, while shift 3 compares only V3 and B3. Matching
        /// values give a default BackAndForeColor, and any other shift value throws.
        /// </summary>
        public BackAndForeColor GetDisplayColor(IDataDienstplanEintrag entry, ts_Schicht shift) {
            var dutyRosterEntry = m_dutyRosterManager.GetDutyRosterRow(entry.Vertrag)[entry.Datum];
            if (dutyRosterEntry == null) {
                return new BackAndForeColor(Color.Empty, Color.Red);
            }

            switch(shift) {
                case ts_Schicht.Schicht1:
                    if (entry.V1 != dutyRosterEntry.V1 || entry.B1 != dutyRosterEntry.B1 || entry.Azt1 != dutyRosterEntry.Azt1) {
                        return new BackAndForeColor(Color.Empty, Color.Red);
                    }
                    break;
                case ts_Schicht.Schicht2:
                    if (entry.V2 != dutyRosterEntry.V2 || entry.B2 != dutyRosterEntry.B2 || entry.Azt2 != dutyRosterEntry.Azt2) {
                        return new BackAndForeColor(Color.Empty, Color.Red);
                    }
                    break;
                case ts_Schicht.Schicht3:
                    if (entry.V3 != dutyRosterEntry.V3 || entry.B3 != dutyRosterEntry.B3) {
                        return new BackAndForeColor(Color.Empty, Color.Red);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("shift");
            }
            return new BackAndForeColor();
        }

        public FontStyle GetFontStyle(IDataDienstplanEintrag entry, ts_Schicht shift) {
            return FontStyle.Regular;
        }
    }
}
