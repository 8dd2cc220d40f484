/*
 * Export field that ignores the contract and culture and returns the format argument unchanged.
 * The configured format text therefore acts as a constant written for every contract.
 */
using System.Globalization;

using Jalbeno.Contract.Properties;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class FixedValueField : ContractExportFieldBase
    {
        public override string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // The format string itself is the value, so a null format returns null.
            return format;
        }

        public override string ExportFieldId
        {
            get { return "fixedvalue"; }
        }

        public override string DisplayName
        {
            get { return Resources.FixedValueField_DisplayName; }
        }
    }
}
