/*
 * Export field that writes the contract's effective cost center as text, using the caller's format
 * and culture, and writes an empty string when the contract has none.
 */
using System.Globalization;

using Jalbeno.Contract.Properties;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class EffectiveCostCenterField : ContractExportFieldBase
    {
        public override string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // A missing cost center gives an empty string rather than an exception, so the row
            // still gets a value.
            if (data.EffectiveCostCenter == null)
            {
                return string.Empty;
            }

            return data.EffectiveCostCenter.ToString(format, culture);
        }

        public override string ExportFieldId
        {
            get { return "EffectiveCostCenter"; }
        }

        public override string DisplayName
        {
            get { return Resources.EffectiveCostCenterField_DisplayName; }
        }
    }
}
