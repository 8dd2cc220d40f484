/*
 * Exposes the title data of a printed plan as "header." fields. Each lambda reads one part of a
 * PlanHeaderInfo and turns a missing part into empty text. The constructor moves onto the single
 * record itself.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of a plan's title ("header."): department, production, season, period, owner groups, contract types and sex it was printed for.</summary>
    public class PlanHeaderConverter : ConverterBase<PlanHeaderInfo>
    {
        /// <summary>
        /// Unlike the period and season tables, this table uses the default comparer, so field
        /// names must match case exactly. Owner groups and contract types are joined with ", " in
        /// their stored order. A null collection gives empty text, and so does an empty one.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new List<IConverterField>
        {
            new DynamicConverterField<PlanHeaderInfo>("department", (h, s) => h.Department == null ? string.Empty : h.Department.Name),
            new DynamicConverterField<PlanHeaderInfo>("production", (h, s) => h.Production == null ? string.Empty : h.Production.Titel),
            new DynamicConverterField<PlanHeaderInfo>("season", (h, s) => h.Season == null ? string.Empty : h.Season.Name),
            new DynamicConverterField<PlanHeaderInfo>("period", (h, s) => h.Period.PrettyPrint()),
            new DynamicConverterField<PlanHeaderInfo>("owner", (h, s) => h.Owner == null ? string.Empty : string.Join(", ", h.Owner.Select(g => g.Name))),
            new DynamicConverterField<PlanHeaderInfo>("contracttypes", (h, s) => h.ContractTypes == null ? string.Empty : string.Join(", ", h.ContractTypes.Select(t => t.Name))),
            new DynamicConverterField<PlanHeaderInfo>("sex", (h, s) => h.Sex.ConvertToString())
        }.ToDictionary(f => f.Name);

        /// <summary>A converter standing on the one record of the info.</summary>
        public PlanHeaderConverter(PlanHeaderInfo info)
            : base(info)
        {
            // MoveNext is called here, before any field is read. The other converters in these
            // files leave that call to their caller.
            MoveNext();
        }

        public override string FieldNamePrefix
        {
            get { return "header."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
