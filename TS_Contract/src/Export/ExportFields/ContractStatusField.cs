/*
 * Export field with id ContractStatus that outputs the name of the contract's status, ignoring
 * format and culture; the status must be set, since it is dereferenced without a check.
 */
using System.Globalization;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class ContractStatusField : ContractExportFieldBase
    {
        #region Overrides of ContractExportFieldBase

        public override string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            return data.VertragsStatus.Name;
        }

        public override string ExportFieldId
        {
            get { return "ContractStatus"; }
        }
        public override string DisplayName
        {
            get { return Properties.Resources.ContractStatusField_DisplayName; }
        }

        #endregion
    }
}
