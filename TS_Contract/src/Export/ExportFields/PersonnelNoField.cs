/*
 * Export field that returns the personnel number of the contract's person exactly as stored. The
 * format and culture arguments are ignored.
 */
using System.Globalization;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class PersonnelNoField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // There is no null fallback here, unlike fields that map a missing value to an empty
            // string.
            return data.Person.PersonnelNo;
        }

        public string ExportFieldId
        {
            get { return "personnelno"; }
        }

        public string DisplayName
        {
            get { return Resources.PersonPersonnelNoField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
