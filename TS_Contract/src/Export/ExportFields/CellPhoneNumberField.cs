/*
 * Export field with id CellPhoneNumber that returns the text of one of the person's communication
 * entries whose type is Phone, ignoring format and culture. Entries whose type is commercial are
 * sorted ahead of the others. Because OrderBy is stable, the stored order decides within each
 * group, and the first entry wins. No phone entry gives an empty string.
 */
using System.Globalization;
using System.Linq;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class CellPhoneNumberField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            var entry =
                data.Person.ComEntries.Where(c => c.CommunicationEntryType.KTyp == ts_DataKomTyp.KomTyp.Phone)
                    .OrderBy(c => c.CommunicationEntryType.IsCommercial ? 0 : 1)
                    .FirstOrDefault();
            if (entry == null)
            {
                return string.Empty;
            }
            return entry.Eintrag;
        }

        public string ExportFieldId
        {
            get { return "CellPhoneNumber"; }
        }
        public string DisplayName
        {
            get { return Properties.Resources.CellPhoneNumberField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }

    }
}
