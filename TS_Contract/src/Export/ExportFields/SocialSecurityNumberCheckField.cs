/*
 * Export field that derives a two-character check value from the person's insurance number. It
 * removes the spaces from VersNr, then takes two characters from a fixed position. It falls back
 * to "99" when there are no details or the number is too short.
 */
using System.Globalization;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class SocialSecurityNumberCheckField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // Spaces are removed before indexing, so the character positions refer to the
            // compacted number. For example, "12 345678" becomes "12345678", and the field returns
            // "67".
            string socialSecurityNumber = ((data.Person.PersDetails == null)
                                              ? string.Empty
                                              : data.Person.PersDetails.VersNr.Replace(" ", ""));

            // check number is the two characters at index 5 and 6 of the social security number string

            if (string.IsNullOrEmpty(socialSecurityNumber) || socialSecurityNumber.Length < 7)
            {
                // The fallback "99" covers missing PersDetails, an empty number, and any compacted
                // number shorter than 7 characters, which would make Substring throw.
                return "99";
            }
            else
            {
                return socialSecurityNumber.Substring(5, 2);
            }
        }

        public string ExportFieldId
        {
            get { return "socialsecuritynumbercheck"; }
        }

        public string DisplayName
        {
            get { return Resources.SocialSecurityNumberCheckField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
