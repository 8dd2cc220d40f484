/*
 * Export field with id birthdate that formats the person's Geburtsdatum with the column's format
 * string and culture. When PersDetails is missing or no birth date is stored, the field is empty.
 * A null or empty format falls back to the culture's general date and time pattern.
 */
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class BirthDateField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            if (data.Person.PersDetails == null || !data.Person.PersDetails.Geburtsdatum.HasValue)
            {
                return string.Empty;
            }
            return data.Person.PersDetails.Geburtsdatum.Value.ToString(format, culture);
        }

        public string ExportFieldId
        {
            get { return "birthdate"; }
        }
        public string DisplayName
        {
            get { return Properties.Resources.BirthDateField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }

    }
}
