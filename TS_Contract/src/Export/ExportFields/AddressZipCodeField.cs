/*
 * Export field with id AddressZipCode that outputs the contract person's PLZ value exactly as
 * stored, ignoring the format and culture passed in; the person must be set, since it is
 * dereferenced without a check.
 */
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class AddressZipCodeField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            return data.Person.PLZ;
        }

        public string ExportFieldId
        {
            get { return "AddressZipCode"; }
        }
        public string DisplayName
        {
            get { return Properties.Resources.AddressZipCodeField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }

    }
}
