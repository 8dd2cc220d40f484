/*
 * Exposes cast replacement records to the field converter under the prefix "historycast.",
 * computing each field from one ts_DataHistoryCast when asked. The field table is static and
 * shared by all instances. Names are looked up case-insensitively, so "Date" and "date" are the
 * same field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Chor
{
    /// <summary>The fields of cast replacements ("historycast."): date, role, the person cast, the replacement and the note; one record per replacement.</summary>
    public class HistoryCastConverter : ConverterBase<ts_DataHistoryCast>
    {
        private static readonly Dictionary<string, IConverterField> s_fields = new IConverterField[]
        {
            new DynamicConverterField<ts_DataHistoryCast>("date", (h, s) => h.Datum.ToString(s == null || string.IsNullOrEmpty(s.Pattern) ? "d" : s.Pattern, CultureInfo.CurrentCulture)),
            new DynamicConverterField<ts_DataHistoryCast>("role", (h, s) => h.RolleId == null ? string.Empty : new ts_DataBesetzungStd_C(ts_evt.aktConnection, h.RolleId.Value).Select(r => r.Rolle).FirstOrDefault() ?? string.Empty),
            new DynamicConverterField<ts_DataHistoryCast>("person", (h, s) => PersonName(h.PersNr)),
            new DynamicConverterField<ts_DataHistoryCast>("replacement", (h, s) => PersonName(h.ReplacementPersNr)),
            new DynamicConverterField<ts_DataHistoryCast>("note", (h, s) => h.Note ?? string.Empty),
        }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

        public HistoryCastConverter(IList<ts_DataHistoryCast> replacements) : base(replacements)
        {
        }

        public override string FieldNamePrefix { get { return "historycast."; } }

        public override Dictionary<string, IConverterField> Fields { get { return s_fields; } }

        private static string PersonName(int? persNr)
        {
            // A null or 0 number gives an empty name; otherwise the full name comes from the data
            // cache by primary key.
            ts_DataPersonal person = persNr == null || persNr.Value == 0 ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(persNr.Value);
            return person == null ? string.Empty : person.Fullname;
        }
    }
}
