/*
 * Export field that picks one phone number for the contract's person. It keeps the mobile and
 * telephone communication entries, ranks them, and returns the entry text of the best one, or an
 * empty string if there is none. The format and culture arguments are ignored.
 */
using System.Globalization;
using System.Linq;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class PhoneNumberField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // Commercial entries come first (key 0 before 1). Within each group, the higher KomTyp
            // enum value wins. For example, a commercial entry beats a private one even if the
            // private one has the other phone type.
            var firstComEntry = data.Person.ComEntries
                                    .Where(c => c.CommunicationEntryType.KTyp.EqualsAny(ts_DataKomTyp.KomTyp.Mobilphone, ts_DataKomTyp.KomTyp.Telephone))
                                    .OrderBy(c => c.CommunicationEntryType.IsCommercial ? 0 : 1)
                                    .ThenByDescending(c => c.CommunicationEntryType.KTyp)
                                    .FirstOrDefault();

            // The person has no mobile or telephone entry at all.
            if (firstComEntry == null)
            {
                return string.Empty;
            }

            return firstComEntry.Eintrag;
        }

        public string ExportFieldId
        {
            get { return "PhoneNumber"; }
        }

        public string DisplayName
        {
            get { return Resources.PhoneNumberField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
