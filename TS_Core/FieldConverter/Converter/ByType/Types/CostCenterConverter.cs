using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter.ByType.Types
{
    /// <summary>The fields of a cost centre under "CostCenter.": its number and description.</summary>
    public class CostCenterConverter : ConverterBase<ts_DataCostCenter>
    {
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<ts_DataCostCenter>("Number", string.Empty, (data, sett, dict) => data == null ? null : data.Number),
            new DynamicConverterField<ts_DataCostCenter>("Description", string.Empty, (data, sett, dict) => data == null ? null : data.Description)
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        public CostCenterConverter(ts_DataCostCenter data) : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "CostCenter."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
