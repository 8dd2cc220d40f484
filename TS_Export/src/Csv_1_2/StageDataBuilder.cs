/*
 * Defines the CSV export columns for ts_DataBuehne records, each a column name paired with a
 * function that reads one record. Address columns come from the record's Person and the first
 * entry in its Adressen list. Homepage and Phone are looked up through GetCommunicationData, which
 * scans the Person's ComEntries for the first matching entry that is not secret.
 */
#region Using Directives

using System;
using System.Linq;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

using Jalbeno.Export.Csv;
using Jalbeno.Framework;

#endregion

namespace Jalbeno.Export.Csv_1_2 {
    public class StageDataBuilder : CsvDataBuilder<ts_DataBuehne> {

		protected override Tuple<string, Func<ts_DataBuehne, object>>[] InitializeFunctions() {

			// All five address columns share one guard: with no Person or an empty Adressen list
			// each yields String.Empty, so AddressName is blank even when Fullname is set.
			// Otherwise only Adressen[0] is read. Phone passes commercialOnly as true and Homepage
			// as false.
			return new[] {
				new Tuple<string, Func<ts_DataBuehne, object>>("StageId", (data) => data.Nr),
				new Tuple<string, Func<ts_DataBuehne, object>>("Name", (data) => ExportHelper.ConvertLineBreaks(data.Name)),
				new Tuple<string, Func<ts_DataBuehne, object>>("Sort", (data) => data.Sort),
				new Tuple<string, Func<ts_DataBuehne, object>>("ExternalStageId", (data) => data.ExId),
				new Tuple<string, Func<ts_DataBuehne, object>>("Seats", (data) => data.Plaeze),
				new Tuple<string, Func<ts_DataBuehne, object>>("AddressName", (data) => data.Person == null || data.Person.Adressen.Count == 0 ? String.Empty : data.Person.Fullname),
                new Tuple<string, Func<ts_DataBuehne, object>>("Street", (data) => data.Person == null || data.Person.Adressen.Count == 0 ? String.Empty : data.Person.Adressen[0].Str),
                new Tuple<string, Func<ts_DataBuehne, object>>("Zip", (data) => data.Person == null || data.Person.Adressen.Count == 0 ? String.Empty : data.Person.Adressen[0].Plz),
                new Tuple<string, Func<ts_DataBuehne, object>>("City", (data) => data.Person == null || data.Person.Adressen.Count == 0 ? String.Empty : data.Person.Adressen[0].Ort),
                new Tuple<string, Func<ts_DataBuehne, object>>("Country", (data) => data.Person == null || data.Person.Adressen.Count == 0 ? String.Empty : data.Person.Adressen[0].Land),
                new Tuple<string, Func<ts_DataBuehne, object>>("Homepage", (data) => GetCommunicationData(data, ts_DataKomTyp.KomTyp.KT_HOMEPAGE, false)),
                new Tuple<string, Func<ts_DataBuehne, object>>("Phone", (data) => GetCommunicationData(data, ts_DataKomTyp.KomTyp.KT_TEL, true)),				
				new Tuple<string, Func<ts_DataBuehne, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
				new Tuple<string, Func<ts_DataBuehne, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified)),
			};
		}

		private string GetCommunicationData(ts_DataBuehne data, ts_DataKomTyp.KomTyp communicationType, bool commercialOnly) {
			Requires.NotNull(data, "data");

			// A missing Person or ComEntries list gives an empty cell instead of an exception.
			if (data.Person == null || data.Person.ComEntries == null) {
				return string.Empty;
			}

			// Takes the first entry, in ComEntries order, whose type matches and which is not
			// secret. When commercialOnly is true, an entry whose PersKTyp is not commercial is
			// also skipped, so a non-commercial phone entry listed before a commercial one is
			// passed over.
			var comData = data.Person.ComEntries.Where(
				    (com) =>
				    com.PersKTyp.KTyp == communicationType &&
				    (!commercialOnly || com.PersKTyp.IsCommercial) &&
				    !com.IsSecret)
				    .FirstOrDefault();

			if (comData != null) {
				return comData.Eintrag;
			}

			return string.Empty;
		}
    }
}
