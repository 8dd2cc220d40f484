/*
 * Turns contracts into field text under "contract.". It also provides its Pattern helper to the
 * other converters, so every date field falls back to the same short date format when the setting
 * gives none.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of contracts ("contract."): number, period, type, status, person, cost center, description.</summary>
    public class ContractConverter : ConverterBase<ts_DataPersContract>
    {
        /// <summary>
        /// Shared by all instances, with keys matched exactly including case. Missing dates, types,
        /// statuses, persons and cost centers give empty text instead of failing. The "person" and
        /// "costcenter" fields pass the setting's pattern straight on, without the fallback of
        /// Pattern.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new List<IConverterField>
        {
            new DynamicConverterField<ts_DataPersContract>("number", (c, s) => c.VertragsNr.ToString()),
            new DynamicConverterField<ts_DataPersContract>("externalnumber", (c, s) => c.ExernalContractNo),
            new DynamicConverterField<ts_DataPersContract>("description", (c, s) => c.ContractDescription),
            new DynamicConverterField<ts_DataPersContract>("start", (c, s) => c.Von == null ? string.Empty : c.Von.Value.ToString(Pattern(s))),
            new DynamicConverterField<ts_DataPersContract>("end", (c, s) => c.Bis == null ? string.Empty : c.Bis.Value.ToString(Pattern(s))),
            new DynamicConverterField<ts_DataPersContract>("period", (c, s) => c.Period.ToString()),
            new DynamicConverterField<ts_DataPersContract>("type", (c, s) => c.ContractType == null ? string.Empty : c.ContractType.Name),
            new DynamicConverterField<ts_DataPersContract>("status", (c, s) => c.VertragsStatus == null ? string.Empty : c.VertragsStatus.Name),
            new DynamicConverterField<ts_DataPersContract>("person", (c, s) => c.Person == null ? string.Empty : c.Person.ToString(s.Pattern)),
            new DynamicConverterField<ts_DataPersContract>("firstname", (c, s) => c.Person == null ? string.Empty : c.Person.Vorname),
            new DynamicConverterField<ts_DataPersContract>("lastname", (c, s) => c.Person == null ? string.Empty : c.Person.Nachname),
            new DynamicConverterField<ts_DataPersContract>("costcenter", (c, s) => c.EffectiveCostCenter == null ? string.Empty : c.EffectiveCostCenter.ToString(s.Pattern, null)),
            new DynamicConverterField<ts_DataPersContract>("vacation", (c, s) => c.Urlaub.ToString(Pattern(s, "N0")))
        }.ToDictionary(f => f.Name);

        public ContractConverter(ts_DataPersContract contract)
            : base(contract)
        {
        }

        public ContractConverter(IList<ts_DataPersContract> contracts)
            : base(contracts)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "contract."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }

        /// <summary>
        /// Uses the setting's pattern unless the setting is null or its pattern is empty. A pattern
        /// "yyyy" is used as is, and no pattern gives the default: "d" (short date) for dates, or
        /// "N0" for the vacation field, which prints Urlaub without decimals.
        /// </summary>
        internal static string Pattern(IConverterFieldSetting setting, string defaultPattern = "d")
        {
            return setting == null || string.IsNullOrEmpty(setting.Pattern) ? defaultPattern : setting.Pattern;
        }
    }
}
