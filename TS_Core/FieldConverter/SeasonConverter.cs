/*
 * Exposes one season's name and dates as "season." fields. Dates are formatted through
 * ConverterFormat.Date, and a null season yields empty fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of a season ("season."): its name, start and end.</summary>
    public class SeasonConverter : ConverterBase<ts_DataSpielzeit>
    {
        /// <summary>
        /// Every lambda tests the season for null, because the constructor wraps its argument in a
        /// list, null included. Names are matched ignoring case.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> s_fields = new IConverterField[]
        {
            new DynamicConverterField<ts_DataSpielzeit>("name", (season, s) => season == null ? string.Empty : season.Name),
            new DynamicConverterField<ts_DataSpielzeit>("start", (season, s) => season == null ? string.Empty : ConverterFormat.Date(season.Start, s)),
            new DynamicConverterField<ts_DataSpielzeit>("end", (season, s) => season == null ? string.Empty : ConverterFormat.Date(season.Ende, s)),
        }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

        /// <summary>One season; null gives one record whose fields are empty.</summary>
        public SeasonConverter(ts_DataSpielzeit season) : base(new List<ts_DataSpielzeit> { season })
        {
        }

        public override string FieldNamePrefix { get { return "season."; } }

        public override Dictionary<string, IConverterField> Fields { get { return s_fields; } }
    }
}
