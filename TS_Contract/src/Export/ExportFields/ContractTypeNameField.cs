/*
 * Export field with id ContractTypeName that outputs the name of the contract's type, ignoring
 * format and culture; the contract type must be set, since it is dereferenced without a check.
 */
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class ContractTypeNameField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            return data.ContractType.Name;
        }

        public string ExportFieldId
        {
            get { return "ContractTypeName"; }
        }

        public string DisplayName
        {
            get { return Properties.Resources.ContractTypeNameField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
