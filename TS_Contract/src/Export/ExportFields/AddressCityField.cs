/*
 * Export field with id AddressCity that outputs the contract person's Ort exactly as stored,
 * ignoring the format and culture passed in; the person must be set, since it is dereferenced
 * without a check.
 */
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class AddressCityField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            return data.Person.Ort;
        }

        public string ExportFieldId
        {
            get { return "AddressCity"; }
        }
        public string DisplayName
        {
            get { return Properties.Resources.AddressCityField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }

    }
}
