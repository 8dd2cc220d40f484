/*
 * Export field that writes the working area id from the contract's ContractPerso part, formatted
 * with the caller's format and culture. It writes an empty string when the contract has no such
 * part.
 */
using System.Globalization;
using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class WorkingAreaIdField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // HasContractPerso guards the access, so contracts without that part do not
            // dereference ContractPerso.
            if (data.HasContractPerso)
            {
                return data.ContractPerso.ArbeitsbereichId.ToString(format, culture);
            }
            return string.Empty;
        }

        public string ExportFieldId
        {
            get { return "WorkingAreaId"; }
        }

        public string DisplayName
        {
            get { return Resources.WorkingAreaIdField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
