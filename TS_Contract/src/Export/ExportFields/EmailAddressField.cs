/*
 * Export field that picks one e-mail address from the person behind the contract. It filters the
 * person's communication entries down to the e-mail type, prefers commercial ones, and returns the
 * entry text of the first match. The format and culture arguments are ignored.
 */
using System.Globalization;
using System.Linq;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class EmailAddressField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // Commercial entries sort to key 0 and others to 1, and OrderBy keeps the original
            // order on ties. For example, with a private entry listed before a commercial one, the
            // commercial one is returned.
            var firstComEntry = data.Person.ComEntries
                                    .Where(c => c.CommunicationEntryType.KTyp == ts_DataKomTyp.KomTyp.EMail)
                                    .OrderBy(c => c.CommunicationEntryType.IsCommercial ? 0 : 1)
                                    .FirstOrDefault();

            if (firstComEntry == null)
            {
                return string.Empty;
            }

            return firstComEntry.Eintrag;
        }

        public string ExportFieldId
        {
            get { return "EmailAddress"; }
        }

        public string DisplayName
        {
            get { return Resources.EmailAddressField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
