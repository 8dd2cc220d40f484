/*
 * Chooses a style name for each shift of a duty-roster entry from the time band its V value falls
 * in, using the department's shift boundary times. Colour and font choices are passed on to
 * WorkShift.
 */
namespace Jalbeno.Perso.EinsatzPlan {
    using System;

    using Jalbeno.DataClasses.Perso;
    using Jalbeno.Framework;
    using System.Drawing;
    using Jalbeno.Framework.Tools;

    public class DefaultDutyRosterStyleManager : IDutyRosterStyleManager {

        /// <summary>
        /// Returns empty when the shift has an Azt value set, when there is no department, or when
        /// V is empty. Shift 3 has no Azt value, so only its time decides. Bands are tested in the
        /// order early, middle, late, night, and the first that contains the time wins. A time in
        /// none of them gets an empty style.
        /// </summary>
        public string GetShiftStyle(ts_DataDienstplanArten department, IDataDienstplanEintrag entry, ts_Schicht shift) {
            DateTime? v = null;
            ts_DataAZTypen az = null;
            switch (shift) {
                case ts_Schicht.Schicht1:
                    v = entry.V1;
                    az = entry.Azt1;
                    break;
                case ts_Schicht.Schicht2:
                    v = entry.V2;
                    az = entry.Azt2;
                    break;
                case ts_Schicht.Schicht3:
                    v = entry.V3;
                    break;
            }

            if (az != null) {
                return string.Empty;
            }

            if (department == null || !v.HasValue) {
                return string.Empty;
            }
            var datum = v.Value;
            if (new Zeitraum(department.MorningShiftBegin, department.StartMiddayShift).ContainsDateTime(datum, true)) {
                return "EarlyStyle";
            }
            if (new Zeitraum(department.StartMiddayShift, department.StartEveningShift).ContainsDateTime(datum, true)) {
                return "MiddleStyle";
            }
            if (new Zeitraum(department.StartEveningShift, department.NightShiftBegin).ContainsDateTime(datum, true)) {
                return "LateStyle";
            }
            if (new Zeitraum(department.NightShiftBegin, department.MorningShiftBegin).ContainsDateTime(datum, true)) {
                return "NightStyle";
            }
            return string.Empty;
        }

        public BackAndForeColor GetDisplayColor(IDataDienstplanEintrag entry, ts_Schicht shift) {
            return WorkShift.GetDisplayColor(entry, shift);
        }

        public FontStyle GetFontStyle(IDataDienstplanEintrag entry, ts_Schicht shift) {
            return WorkShift.GetFontStyle(entry, shift);
        }
    }
}
