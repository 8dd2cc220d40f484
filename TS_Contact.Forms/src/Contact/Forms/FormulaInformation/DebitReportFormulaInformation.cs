/*
 * For each entry, returns its RegularWorkingTimeMinutes when the ZeitKtoNr of Azt1 or of Azt2 is
 * among the configured TimeAccountIds, and 0 otherwise. Settings of any other type, or null, also
 * give 0, and the column always shows a sum.
 */
using System;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Report;
using ts_DataZeitkonten = Jalbeno.DataClasses.Perso.ts_DataZeitkonten;

namespace Jalbeno.Contact.Forms.FormulaInformation
{
    public class DebitReportFormulaInformation : IFormulaInformation
    {
        #region IFormulaInformation

        public ts_DataZeitkonten.eFormula FormulaId
        {
            get { return ts_DataZeitkonten.eFormula.DebitReportFormula; }
        }

        public Type ReportColumnSettingsType
        {
            get { return typeof(FormulaSettings.DebitReportFormulaSettings); }
        }

        public object GetValue(IDataDienstplanEintrag entry, ts_DataZeitkonten timeAccount, object reportColumnSettings)
        {
            var settings = reportColumnSettings as FormulaSettings.DebitReportFormulaSettings;
            if (settings == null)
            {
                return 0;
            }

            // A null slot counts as no match. The |= on the next line means a match in either slot
            // is enough to report the minutes.
            var hasTimeAccount = entry.Azt1 != null && entry.Azt1.ZeitKtoNr.EqualsAny(settings.TimeAccountIds);
            hasTimeAccount |= entry.Azt2 != null && entry.Azt2.ZeitKtoNr.EqualsAny(settings.TimeAccountIds);

            return hasTimeAccount
                ? entry.RegularWorkingTimeMinutes
                : 0;
        }

        public bool ShowSum(object reportColumnSettings)
        {
            return true;
        }

        #endregion
    }
}
