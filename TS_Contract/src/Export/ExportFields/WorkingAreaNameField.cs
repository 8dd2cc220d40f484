/*
 * Export field that writes the name of the working area from the contract's ContractPerso part. It
 * writes an empty string when that part is absent.
 */
using System.Globalization;
using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class WorkingAreaNameField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // Only ContractPerso is guarded here; the working area name is read directly once the
            // part exists.
            if (data.HasContractPerso)
            {
                return data.ContractPerso.Arbeitsbereich.Name;
            }
            return string.Empty;
        }

        public string ExportFieldId
        {
            get { return "WorkingAreaName"; }
        }

        public string DisplayName
        {
            get { return Resources.WorkingAreaNameField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
