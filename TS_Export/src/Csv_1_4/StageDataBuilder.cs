/*
 * Builds the CSV columns for stages from ts_DataBuehne records, adding address and contact columns
 * taken from the stage's linked Person. InitializeFunctions returns the name and selector pairs,
 * and the Homepage and Phone selectors call GetCommunicationData, which searches the person's
 * communication entries.
 */
namespace Jalbeno.Export.Csv_1_4
{
	using System;
	using Jalbeno.Core.Export;
	using Jalbeno.Export.Csv;
	using Jalbeno.DataClasses.Dispo;
	using Jalbeno.Framework;
	using Jalbeno.DataClasses.Personal;
	using System.Linq;

	public class StageDataBuilder : CsvDataBuilder<ts_DataBuehne>
	{
		protected override Tuple<string, Func<ts_DataBuehne, object>>[] InitializeFunctions()
		{
			// The five address columns share one guard: when Person is null or has no addresses,
			// each yields an empty string. A person with a Fullname but zero addresses therefore
			// still gets an empty AddressName, and Street, Zip, City and Country always come from
			// the first address only.
			var items = new []
			{
				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"StageId", data => data.Nr),

				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"Name", data => ExportHelper.ConvertLineBreaks(data.Name)),

				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"Sort", data => data.Sort),

				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"ExternalStageId", data => data.ExId),

				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"Seats", data => data.Plaeze),

				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"AddressName", data => 
						data.Person == null || data.Person.Adressen.Count == 0
							? String.Empty
							: data.Person.Fullname),
				
				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"Street", data => 
						data.Person == null || data.Person.Adressen.Count == 0
							? String.Empty
							: data.Person.Adressen[0].Str),
				
				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"Zip", data => 
						data.Person == null || data.Person.Adressen.Count == 0
							? String.Empty
							: data.Person.Adressen[0].Plz),
				
				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"City", data => 
						data.Person == null || data.Person.Adressen.Count == 0
							? String.Empty
							: data.Person.Adressen[0].Ort),
				
				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"Country", data => 
						data.Person == null || data.Person.Adressen.Count == 0
							? String.Empty
							: data.Person.Adressen[0].Land),

				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"Homepage", data => GetCommunicationData(data, ts_DataKomTyp.KomTyp.homepage, false)),

				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"Phone", data => GetCommunicationData(data, ts_DataKomTyp.KomTyp.ztel, true)),

				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),

				new Tuple<string, Func<ts_DataBuehne, Object>>(
					"LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
			};
			return items;
		}

		/// <summary>
		/// Returns the Eintrag of the first communication entry of the requested type that is not
		/// secret and, when commercialOnly is true, whose type is commercial. Homepage accepts any
		/// such entry, while Phone accepts only commercial ones.
		/// </summary>
		private string GetCommunicationData(ts_DataBuehne data, ts_DataKomTyp.KomTyp communicationType, bool commercialOnly)
		{
			Requires.NotNull(data, "data");

			// A missing person or entry list yields an empty column instead of dereferencing null.
			if (data.Person == null || data.Person.ComEntries == null)
			{
				return String.Empty;
			}

			var comEntry = data.Person.ComEntries.FirstOrDefault(
				com => com.PersKTyp.KTyp == communicationType &&
				       (commercialOnly == false || com.PersKTyp.IsCommercial) &&
				       com.IsSecret == false);

			if (comEntry != null)
			{
				return comEntry.Eintrag;
			}

			// Also empty when entries exist but none matches, for example a Phone lookup where the
			// only ztel entry is secret or non-commercial.
			return String.Empty;
		}
	}
}
