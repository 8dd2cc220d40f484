/*
 * Holds the output style of a salary-of-day report column. SalaryOfDayFormulaInformation reads it
 * to choose the reported value and whether to sum.
 */
using Jalbeno.Contact.Forms;

namespace Jalbeno.Perso.Rapport
{
    public class SalaryOfDayReportColumnSettings
    {
        #region Properties

        [LocalizedDisplayName("SalaryOfDayReportColumnOutputStyle_DisplayName")]
        public SalaryOfDayReportColumnOutputStyle OutputStyle { get; set; }

        #endregion

        #region Base overrides

        public override string ToString()
        {
            // An empty string is returned when the style converts to null.
            return OutputStyle.ConvertToString() ?? string.Empty;
        }

        #endregion
    }
}
