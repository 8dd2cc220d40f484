/*
 * Defines the CSV columns for stage records. Besides the stage's own fields, it flattens the
 * attached Person into address columns taken from the first address. It also fills homepage and
 * phone columns, which GetCommunicationData picks from the person's communication entries.
 */
using System;
using System.Linq;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;
using Jalbeno.Framework;

namespace Jalbeno.Export.Csv_1_8 {
  /// <summary>
  /// Collects the stage data for the export.
  /// </summary>
  public class StageDataBuilder : CsvDataBuilder<ts_DataBuehne> {

    /// <summary>
    /// Each address column repeats the same guard: with no Person or an empty Adressen list it
    /// yields an empty string, otherwise it reads Adressen[0]. AddressName follows the same rule,
    /// so a person without any address exports no name either.
    /// </summary>
    protected override Tuple<string, Func<ts_DataBuehne, object>>[] InitializeFunctions() {
      return new Tuple<string, Func<ts_DataBuehne, object>>[] {
          new Tuple<string, Func<ts_DataBuehne, object>>("StageId", data => data.Nr),
          new Tuple<string, Func<ts_DataBuehne, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.Name)),
          new Tuple<string, Func<ts_DataBuehne, object>>("Sort", data => data.Sort),
          new Tuple<string, Func<ts_DataBuehne, object>>("ExternalStageId", data => data.ExId),
          new Tuple<string, Func<ts_DataBuehne, object>>("Seats", data => data.Plaeze),
          new Tuple<string, Func<ts_DataBuehne, object>>("AddressName", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Fullname),
          new Tuple<string, Func<ts_DataBuehne, object>>("Street", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Str),
          new Tuple<string, Func<ts_DataBuehne, object>>("Zip", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Plz),
          new Tuple<string, Func<ts_DataBuehne, object>>("City", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Ort),
          new Tuple<string, Func<ts_DataBuehne, object>>("Country", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Land),
          new Tuple<string, Func<ts_DataBuehne, object>>("Homepage", data => GetCommunicationData(data, ts_DataKomTyp.KomTyp.Webseite, false)),
          new Tuple<string, Func<ts_DataBuehne, object>>("Phone", data => GetCommunicationData(data, ts_DataKomTyp.KomTyp.Telefon, true)),
          new Tuple<string, Func<ts_DataBuehne, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
          new Tuple<string, Func<ts_DataBuehne, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
      };
    }

    /// <summary>
    /// Returns the Eintrag of the first communication entry whose type equals communicationType and
    /// that is not secret. When commercialOnly is true, the entry's type must also be commercial.
    /// No Person, no entry list or no match gives an empty string.
    /// </summary>
    private string GetCommunicationData(ts_DataBuehne data, ts_DataKomTyp.KomTyp communicationType, bool commercialOnly) {
      Requires.NotNull(data, "data");
      if (data.Person == null || data.Person.ComEntries == null) {
        return string.Empty;
      }
      // Example: with a private phone entry followed by a commercial one, the Phone column
      // (commercialOnly true) skips the first entry and returns the second. Homepage passes false,
      // so any website entry that is not secret qualifies.
      var result = data.Person.ComEntries.FirstOrDefault(com => com.PersKTyp.KTyp == communicationType && (!commercialOnly || com.PersKTyp.IsCommercial) && !com.IsSecret);
      if (result != null) {
        return result.Eintrag;
      }
      return string.Empty;
    }
  }
}
