using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter.ByType.Types
{
    /// <summary>The fields of a cost unit under "CostUnit.": its number and description.</summary>
    public class CostUnitConverter : ConverterBase<ts_DataCostUnit>
    {
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<ts_DataCostUnit>("Number", string.Empty, (data, sett, dict) => data == null ? null : data.Number),
            new DynamicConverterField<ts_DataCostUnit>("Description", string.Empty, (data, sett, dict) => data == null ? null : data.Description)
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        public CostUnitConverter(ts_DataCostUnit data) : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "CostUnit."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
