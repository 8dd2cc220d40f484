/*
 * Stores the output style chosen for a difficulty bonus report column.
 * DifficultyBonusFormulaInformation reads it to decide each bonus's number and whether to sum.
 */
using Jalbeno.Contact.Forms;

namespace Jalbeno.Perso.Rapport
{
    public class DifficultyBonusReportColumnSettings
    {
        #region Properties

        [LocalizedDisplayName("DifficultyBonusReportColumnOutputStyle_DisplayName")]
        public DifficultyBonusReportColumnOutputStyle DifficultyBonusReportColumnOutputStyle { get; set; }

        #endregion

        #region Base overrides

        public override string ToString()
        {
            // Falls back to an empty string when the style converts to null.
            return DifficultyBonusReportColumnOutputStyle.ConvertToString() ?? string.Empty;
        }

        #endregion
    }
}
