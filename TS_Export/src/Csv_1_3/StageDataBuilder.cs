/*
 * Defines the CSV columns for ts_DataBuehne stage records, pairing each column name with a
 * function that reads the value from one record. Address columns come from the first address of
 * the stage's Person. Homepage and phone columns go through GetCommunicationData, which searches
 * the Person's communication entries.
 */
namespace Jalbeno.Export.Csv_1_3 {
    using System;
    using Core.Export;
    using DataClasses.Dispo;
    using DataClasses;
    using DataClasses.Personal;
    using Framework;
    using Jalbeno.Export.Csv;
	using System.Linq;

    /// <summary>
    /// Provides methods to build export data from a given <see cref="ts_DataBuehne"/> instance.
    /// </summary>
    public class StageDataBuilder
        : CsvDataBuilder<ts_DataBuehne> {

        /// <summary>
        /// Initializes the functions.
        /// </summary>
        /// <returns>Array of tuples containing the functions to build CSV record entries.</returns>
        protected override Tuple<string, Func<ts_DataBuehne, object>>[]
        InitializeFunctions() {
            // Each address column repeats the same guard: if Person is null or has no addresses,
            // it yields an empty string, and otherwise it reads the first entry only. AddressName
            // uses the same guard, so a person whose Fullname is set but who has no address still
            // exports an empty name.
            var functions = new Tuple<string, Func<ts_DataBuehne, object>>[] {
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "StageId",
                    data => data.Nr),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "Name",
                    data => ExportHelper.ConvertLineBreaks(data.Name)),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "Sort",
                    data => data.Sort),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "ExternalStageId",
                    data => data.ExId),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "Seats",
                    data => data.Plaeze),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "AddressName",
                    data => data.Person == null || data.Person.Adressen.Count == 0
                        ? string.Empty
                        : data.Person.Fullname),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "Street",
                    data => data.Person == null || data.Person.Adressen.Count == 0
                        ? string.Empty
                        : data.Person.Adressen[0].Str),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "Zip",
                    data => data.Person == null || data.Person.Adressen.Count == 0
                        ? string.Empty
                        : data.Person.Adressen[0].Plz),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "City",
                    data => data.Person == null || data.Person.Adressen.Count == 0
                        ? string.Empty
                        : data.Person.Adressen[0].Ort),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "Country",
                    data => data.Person == null || data.Person.Adressen.Count == 0
                        ? string.Empty
                        : data.Person.Adressen[0].Land),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "Homepage",
                    data => this.GetCommunicationData(data, ts_DataKomTyp.KomTyp.HomePage, false)),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "Phone",
                    data => this.GetCommunicationData(data, ts_DataKomTyp.KomTyp.Phone, true)),

                    new Tuple<string, Func<ts_DataBuehne, object>>(
                    "LastModifiedOn",
                    data => ExportHelper.GetInvariantLongDate(
                        data.LastModified)),
                new Tuple<string, Func<ts_DataBuehne, object>>(
                    "LastModifiedBy",
                    data => ExportHelper.GetUserName(
                        data.UserModified))
            };

            // Returns the fourteen pairs in the listed order. Homepage passes false for
            // commercialOnly and Phone passes true, so only commercial phone numbers are exported.
            return functions;
        }

        #region Private methods

        /// <summary>
        /// Gets the communication data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="communicationType">Type of the communication.</param>
        /// <param name="commercialOnly">if set to <c>true</c> only commercial entries are being returned.</param>
        /// <returns>Communication data as string.</returns>
        private string
        GetCommunicationData(
            ts_DataBuehne data,
            ts_DataKomTyp.KomTyp communicationType,
            bool commercialOnly) {

            // The argument is checked before anything is read from data, so a null record is
            // caught here and not when Person is accessed.
            Requires.NotNull(data, "data");

            // A stage with no Person, or a Person without a ComEntries collection, has nothing to
            // search.
            if (data.Person == null || data.Person.ComEntries == null) {
                // Missing data yields an empty cell rather than a null value.
                return string.Empty;
            }
			
			
			            // Takes the first entry, in collection order, that matches all three
			            // conditions: the requested communication type, commercial status when
			            // commercialOnly is true, and not secret. For example, with commercialOnly
			            // true, a private phone and a secret commercial phone both fail, so
			            // nothing matches.
			            var com = data.Person.ComEntries
               .FirstOrDefault(entry => entry.PersKTyp.KTyp == communicationType &&
               (!commercialOnly || entry.PersKTyp.IsCommercial) &&
               !entry.IsSecret);

            // FirstOrDefault returns default(ts_DataKom) when no entry matches, so this comparison
            // tells a found entry apart from no match.
            if(com != default(ts_DataKom)){
                // Only the Eintrag text of the matching entry is exported.
                return com.Eintrag;
            }

            // Reached when entries exist but none meets the type, commercial and secrecy
            // conditions.
            return string.Empty;
        }

        #endregion
    }
}
