/*
 * Export field with id AddressCountry that outputs the contract person's Land value exactly as
 * stored, ignoring the format and culture passed in; the person must be set, since it is
 * dereferenced without a check.
 */
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class AddressCountryField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            return data.Person.Land;
        }

        public string ExportFieldId
        {
            get { return "AddressCountry"; }
        }
        public string DisplayName
        {
            get { return Properties.Resources.AddressCountryField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }

    }
}
