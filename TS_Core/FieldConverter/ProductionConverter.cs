/*
 * Exposes a production's fields for one period. Its field table is built per instance, not shared,
 * because the cost unit field needs the period given to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of a production ("production.") in a period: title, composer and the cost unit bookable at the period's start.</summary>
    public class ProductionConverter : ConverterBase<ts_DataStueck>
    {
        private readonly Zeitraum m_period;
        private readonly Dictionary<string, IConverterField> m_fields;

        public ProductionConverter(ts_DataStueck production, Zeitraum period)
            : base(production)
        {
            m_period = period;
            // The costunit lambda captures this instance's m_period and looks up the cost unit for
            // the period's first day only. A missing cost unit prints as empty text. Otherwise the
            // field's Pattern goes to ToString with a null provider, which means the current
            // culture.
            m_fields = new List<IConverterField>
            {
                new DynamicConverterField<ts_DataStueck>("title", (p, s) => p.Originaltitel),
                new DynamicConverterField<ts_DataStueck>("composer", (p, s) => p.Komponist),
                new DynamicConverterField<ts_DataStueck>("costunit", (p, s) =>
                {
                    var costUnit = p.GetCostUnitForDay(m_period.Start);
                    return costUnit == null ? string.Empty : costUnit.ToString(s.Pattern, null);
                })
            }.ToDictionary(f => f.Name);
        }

        public override string FieldNamePrefix
        {
            get { return "production."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return m_fields; }
        }
    }
}
