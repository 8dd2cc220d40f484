/*
 * Export field with id ContractCosts that outputs the calculated cost of a contract for the season
 * containing its start date. Contracts that are not budget-relevant, and contracts starting
 * outside any season, give an empty string instead of zero.
 */
using System.Globalization;
using Jalbeno.Contract.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class ContractCostsField : ContractExportFieldBase
    {
        #region Overrides of ContractExportFieldBase

        public override string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            if (!data.ContractData.IsBudgetRelevant)
            {
                return string.Empty;
            }

            var season = ts_DataSpielzeit_C.GetSeasonFromDate(data.Period.Start);
            if (season == null)
            {
                return string.Empty;
            }

            // An empty or null format falls back to N2, meaning two decimals with group
            // separators.
            if (string.IsNullOrEmpty(format))
            {
                format = "N2";
            }

            // Uses the passed culture, so N2 gives e.g. 1234.5 as
            // "1,234.50" or "1.234,50".
            return ContractCosts.CalculateContract(data.ContractData, season.Period).ToString(format, culture);
        }

        public override string ExportFieldId
        {
            get { return "ContractCosts"; }
        }
        public override string DisplayName
        {
            get { return Properties.Resources.ContractCostsField_DisplayName; }
        }

        #endregion
    }
}
