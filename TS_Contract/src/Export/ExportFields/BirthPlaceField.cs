/*
 * Export field with id birthplace that outputs Geburtsort from the person's PersDetails, ignoring
 * format and culture. Without PersDetails the field is an empty string; otherwise the stored value
 * is returned as is, even when that value is null.
 */
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class BirthPlaceField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            if (data.Person.PersDetails != null)
            {
                return data.Person.PersDetails.Geburtsort;
            }
            else
            {
                return string.Empty;
            }
        }

        public string ExportFieldId
        {
            get { return "birthplace"; }
        }
        public string DisplayName
        {
            get { return Properties.Resources.BirthPlaceField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }

    }
}
