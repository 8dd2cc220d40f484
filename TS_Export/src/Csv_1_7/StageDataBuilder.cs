/*
 * Builds CSV columns for ts_DataBuehne stage records. Basic fields are read directly, address
 * columns come from the first address of the stage's Person, and homepage and phone come from
 * GetCommunicationData, which searches that Person's communication entries. Address and contact
 * columns fall back to an empty string when the data is absent.
 */
using System;
using System.Linq;

using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;
using Jalbeno.Framework;

namespace Jalbeno.Export.Csv_1_7
{
	public class StageDataBuilder : Core.Export.CsvDataBuilder<ts_DataBuehne>
	{
		protected override Tuple<string, Func<ts_DataBuehne, object>>[] InitializeFunctions()
		{
			// Each address column yields string.Empty when there is no Person or Adressen is
			// empty; otherwise it reads Adressen[0], so any further addresses are not exported.
			// AddressName also stays empty unless an address exists. Homepage accepts any web
			// entry, while Phone must be of a commercial type.
			return new[]
			       	{
			       		new Tuple<string,Func<ts_DataBuehne, object>>("StageId", (data) => data.Nr), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("Name", (data) => ExportHelper.ConvertLineBreaks(data.Name)), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("Sort", (data) => data.Sort), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("ExternalStageId", (data) => data.ExId), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("Seats", (data) => data.Plaeze), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("AddressName", (data) => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Fullname), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("Street", (data) => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Str), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("Zip", (data) => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Plz), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("City", (data) => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Ort), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("Country", (data) => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Land), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("Homepage", (data) => GetCommunicationData(data, ts_DataKomTyp.KomTyp.Web, false)), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("Phone", (data) => GetCommunicationData(data, ts_DataKomTyp.KomTyp.Phone, true)), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)), 
			       		new Tuple<string,Func<ts_DataBuehne, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified)), 
			       	};
		}

		/// <summary>
		/// Returns the Eintrag of the first ComEntries item whose type matches, is not secret and,
		/// when commercialOnly is set, is commercial.
		/// </summary>
		private string GetCommunicationData(ts_DataBuehne data, ts_DataKomTyp.KomTyp communicationType, bool commercialOnly)
		{
			Requires.NotNull(data, "data");

			// A missing Person or a null ComEntries means there are no entries to search, so the
			// method returns an empty cell instead of reading them.
			if (data.Person == null || data.Person.ComEntries == null) 
				return string.Empty;

			// For phone entries [private, commercial but secret, commercial] with commercialOnly
			// true, the third entry is chosen. If nothing matches, the method returns
			// string.Empty.
			var entry = data.Person.ComEntries.FirstOrDefault((com) => 
				com.PersKTyp.KTyp == communicationType && (!commercialOnly || com.PersKTyp.IsCommercial) && !com.IsSecret);

			if (entry != null)
			{
				return entry.Eintrag;
			}

			return string.Empty;
		}
	}
}
