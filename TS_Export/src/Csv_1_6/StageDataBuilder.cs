/*
 * Builds the CSV columns for ts_DataBuehne stage records: InitializeFunctions pairs column names
 * with selectors, and the address and communication columns read from the record's Person. Address
 * columns use the first entry in the Person's Adressen, and the Homepage and Phone columns call
 * GetCommunicationData to pick one entry from the Person's ComEntries.
 */
using System;
using System.Linq;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;
using Jalbeno.Framework;

namespace Jalbeno.Export.Csv_1_6
{
    public class StageDataBuilder : CsvDataBuilder<ts_DataBuehne>
    {
        protected override Tuple<string, Func<ts_DataBuehne, Object>>[] InitializeFunctions()
        {
            // Each address column checks for a Person with at least one address before reading
            // Adressen[0] and yields an empty string otherwise. AddressName therefore stays empty
            // for a Person without addresses, even though Fullname is not read from Adressen.
            return new[]
            {
                Tuple.Create<string, Func<ts_DataBuehne, object>>("StageId", data => data.Nr),
                Tuple.Create<string, Func<ts_DataBuehne, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.Name)),
                Tuple.Create<string, Func<ts_DataBuehne, object>>("Sort", data => data.Sort),
                Tuple.Create<string, Func<ts_DataBuehne, object>>("ExternalStageId", data => data.ExId),
                Tuple.Create<string, Func<ts_DataBuehne, object>>("Seats", data => data.Plaeze),

                Tuple.Create<string, Func<ts_DataBuehne, object>>("AddressName", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Fullname),
                Tuple.Create<string, Func<ts_DataBuehne, object>>("Street", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Str),
                Tuple.Create<string, Func<ts_DataBuehne, object>>("Zip", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Plz),
                Tuple.Create<string, Func<ts_DataBuehne, object>>("City", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Ort),
                Tuple.Create<string, Func<ts_DataBuehne, object>>("Country", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Land),

                // Communications
                Tuple.Create<string, Func<ts_DataBuehne, object>>("Homepage", data => GetCommunicationData(data, ts_DataKomTyp.KomTyp.INTERNET, false)),
                Tuple.Create<string, Func<ts_DataBuehne, object>>("Phone", data => GetCommunicationData(data, ts_DataKomTyp.KomTyp.TELEFON, true)),

                // Common columns
                Tuple.Create<string, Func<ts_DataBuehne, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataBuehne, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
            };
        }

        /// <summary>
        /// Returns the Eintrag of the first ComEntries item whose type matches, that is not secret
        /// and, when commercialOnly is set, is marked commercial; with no match the result is an
        /// empty string.
        /// </summary>
        private string GetCommunicationData(ts_DataBuehne data, ts_DataKomTyp.KomTyp communicationType, bool commercialOnly)
        {
            Requires.NotNull(data, "data");

            // A stage without a Person, or a Person with no ComEntries list, yields an empty
            // column.
            if (data.Person == null || data.Person.ComEntries == null)
            {
                return String.Empty;
            }

            // Example: if a private phone entry comes before a commercial one, Phone
            // (commercialOnly true) skips the private entry and exports the commercial Eintrag.
            // Homepage passes false, so the first non-secret internet entry is taken whatever its
            // commercial flag.
            ts_DataKom communication = data.Person.ComEntries.FirstOrDefault(com => com.PersKTyp.KTyp == communicationType && (!commercialOnly || com.PersKTyp.IsCommercial) && !com.IsSecret);

            if (communication != null)
            {
                return communication.Eintrag;
            }

            return String.Empty;
        }
    }
}
