/*
 * Provides the value readers for stage records in the CSV export, pairing each of the fourteen
 * fields with its name. Plain fields are read straight from the record, and the address fields
 * come from the first address of the linked person. Homepage and phone are found by
 * GetCommunicationData, which searches the person's communication entries for the first non-secret
 * entry of a given type.
 */
using System;
using System.Linq;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;
using Jalbeno.Framework;

namespace Jalbeno.Export.Csv_1_5
{
    /// <summary>
    /// Transfers the data for the stage table during the csv export.
    /// </summary>
    public class StageDataBuilder : CsvDataBuilder<ts_DataBuehne>
    {
        /// <summary>
        /// Initializes the functions.
        /// </summary>
        /// <returns>
        /// Returns the functions for the properties.
        /// </returns>
        protected override Tuple<string, Func<ts_DataBuehne, object>>[] InitializeFunctions()
        {
            Func<ts_DataBuehne, object> stageId = (data) => data.Nr;
            Func<ts_DataBuehne, object> name = (data) => data.Name.ConvertLineBreaks();
            Func<ts_DataBuehne, object> sort = (data) => data.Sort;
            Func<ts_DataBuehne, object> externalStageId = (data) => data.ExId;
            Func<ts_DataBuehne, object> seats = (data) => data.Plaeze;
            // AddressName uses the person's Fullname, yet it is blanked in the same cases as the
            // address parts: when there is no person, or when the person has no address at all.
            Func<ts_DataBuehne, object> addressName = (data) => (data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Fullname);
            // The address parts always come from Adressen[0], so with two addresses stored, the
            // second is not exported here. An empty list gives empty strings instead of an index
            // error.
            Func<ts_DataBuehne, object> street = (data) => (data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Str);
            Func<ts_DataBuehne, object> zip = (data) => (data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Plz);
            Func<ts_DataBuehne, object> city = (data) => (data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Ort);
            Func<ts_DataBuehne, object> country = (data) => (data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Land);
            // Homepage accepts any non-secret entry of its type. Phone passes true and so accepts
            // only entries whose type is marked commercial.
            Func<ts_DataBuehne, object> homepage = (data) => GetCommunicationData(data, ts_DataKomTyp.KomTyp.Homepage, false);
            Func<ts_DataBuehne, object> phone = (data) => GetCommunicationData(data, ts_DataKomTyp.KomTyp.Phone, true);
            Func<ts_DataBuehne, object> lastModifiedOn = (data) => data.LastModified.GetInvariantLongDate();
            Func<ts_DataBuehne, object> lastModifiedBy = (data) => data.UserModified.GetUserName();

            return new[]
                       {
                           new Tuple<string, Func<ts_DataBuehne, object>>("StageId", stageId),
                           new Tuple<string, Func<ts_DataBuehne, object>>("Name", name),
                           new Tuple<string, Func<ts_DataBuehne, object>>("Sort", sort),
                           new Tuple<string, Func<ts_DataBuehne, object>>("ExternalStageId", externalStageId),
                           new Tuple<string, Func<ts_DataBuehne, object>>("Seats", seats),
                           new Tuple<string, Func<ts_DataBuehne, object>>("AddressName", addressName),
                           new Tuple<string, Func<ts_DataBuehne, object>>("Street", street),
                           new Tuple<string, Func<ts_DataBuehne, object>>("Zip", zip),
                           new Tuple<string, Func<ts_DataBuehne, object>>("City", city),
                           new Tuple<string, Func<ts_DataBuehne, object>>("Country", country),
                           new Tuple<string, Func<ts_DataBuehne, object>>("Homepage", homepage),
                           new Tuple<string, Func<ts_DataBuehne, object>>("Phone", phone),
                           new Tuple<string, Func<ts_DataBuehne, object>>("LastModifiedOn", lastModifiedOn),
                           new Tuple<string, Func<ts_DataBuehne, object>>("LastModifiedBy", lastModifiedBy),
                       };
        }

        /// <summary>
        /// Gets the communication for a stage
        /// </summary>
        /// <param name="data">
        /// The stage.
        /// </param>
        /// <param name="communicationType">Type of the communication.</param>
        /// <param name="commercialOnly">if set to <c>true</c> [commercial only].</param>
        /// <returns>
        /// Returns the communication data
        /// </returns>
        private string GetCommunicationData(ts_DataBuehne data, ts_DataKomTyp.KomTyp communicationType, bool commercialOnly)
        {
            // Requires.NotNull is applied to data before its Person is read.
            Requires.NotNull(data, "data");

            // A stage without a person, or without communication entries, yields an empty string,
            // the same value as when no entry matches.
            if (data.Person == null || data.Person.ComEntries == null)
            {
                return string.Empty;
            }

            // FirstOrDefault keeps the order of ComEntries, so the first matching entry wins.
            // Example for Phone: the entries [private phone, secret commercial phone, commercial
            // phone] give the third entry, because the first fails the commercial test and the
            // second is secret.
            var communication = data.Person.ComEntries.FirstOrDefault(
                com =>
                    {
                        if (com.PersKTyp.KTyp == communicationType)
                        {
                            // When commercialOnly is false, the IsCommercial flag is not checked
                            // at all.
                            if ((commercialOnly == false) || com.PersKTyp.IsCommercial)
                            {
                                return com.IsSecret == false;
                            }
                        }

                        return false;
                    });

            if (communication != null)
            {
                return communication.Eintrag;
            }

            return string.Empty;
        }
    }
}
