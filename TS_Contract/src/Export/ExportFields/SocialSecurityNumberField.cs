/*
 * Export field that returns the person's VersNr exactly as stored, spaces included, unlike the
 * check field, which strips them. It returns an empty string when the person has no details. The
 * format and culture arguments are ignored.
 */
using System.Globalization;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class SocialSecurityNumberField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            return ((data.Person.PersDetails == null) ? string.Empty : data.Person.PersDetails.VersNr);
        }

        public string ExportFieldId
        {
            get { return "socialsecuritynumber"; }
        }

        public string DisplayName
        {
            get { return Resources.SocialSecurityNumberField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
