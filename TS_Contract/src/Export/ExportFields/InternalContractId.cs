/*
 * Export field that writes the contract's VertragsNr, formatted with the format argument. It is
 * listed by its display name wherever the field object is shown as text.
 */
using System.Globalization;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class InternalContractId : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // Only the format is passed here; the culture argument is not used.
            return data.VertragsNr.ToString(format);
        }

        public string ExportFieldId
        {
            get { return "internalcontractid"; }
        }

        public string DisplayName
        {
            get { return Resources.InternalContractId_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
