/*
 * Turns contract dates, given one at a time or as a list, into field text under "contractdate.".
 * Dates and times are formatted through ContractConverter.Pattern.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of contract dates ("contractdate."): start, end, stage, production, role, kind and note.</summary>
    public class ContractDateConverter : ConverterBase<ts_DataPersContractDate>
    {
        /// <summary>
        /// Shared by all instances, with keys matched exactly. "start" and "time" read the same
        /// value: with no pattern, "start" gives the short date and "time" the short time "t", so a
        /// template can show both parts of one start. The flags give "1" or "0" as text. A missing
        /// stage or role gives empty text, and "production" is the original title of the role's
        /// production.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new List<IConverterField>
        {
            new DynamicConverterField<ts_DataPersContractDate>("start", (d, s) => d.Start == null ? string.Empty : d.Start.Value.ToString(ContractConverter.Pattern(s))),
            new DynamicConverterField<ts_DataPersContractDate>("end", (d, s) => d.End == null ? string.Empty : d.End.Value.ToString(ContractConverter.Pattern(s))),
            new DynamicConverterField<ts_DataPersContractDate>("time", (d, s) => d.Start == null ? string.Empty : d.Start.Value.ToString(ContractConverter.Pattern(s, "t"))),
            new DynamicConverterField<ts_DataPersContractDate>("stage", (d, s) => d.Stage == null ? string.Empty : d.Stage.Name),
            new DynamicConverterField<ts_DataPersContractDate>("production", (d, s) => d.Role == null ? string.Empty : d.Role.Stueck.Originaltitel),
            new DynamicConverterField<ts_DataPersContractDate>("role", (d, s) => d.Role == null ? string.Empty : d.Role.Rolle),
            new DynamicConverterField<ts_DataPersContractDate>("iscover", (d, s) => d.IsCover ? "1" : "0"),
            new DynamicConverterField<ts_DataPersContractDate>("isrehearsal", (d, s) => d.IsRehearsal ? "1" : "0"),
            new DynamicConverterField<ts_DataPersContractDate>("iscanceled", (d, s) => d.IsCanceled ? "1" : "0"),
            new DynamicConverterField<ts_DataPersContractDate>("note", (d, s) => d.Note),
            new DynamicConverterField<ts_DataPersContractDate>("lookupid", (d, s) => d.LookupId)
        }.ToDictionary(f => f.Name);

        public ContractDateConverter(ts_DataPersContractDate date)
            : base(date)
        {
        }

        /// <summary>
        /// Accepts a list of dates as well; the same field table serves both constructors.
        /// </summary>
        public ContractDateConverter(IList<ts_DataPersContractDate> dates)
            : base(dates)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "contractdate."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
