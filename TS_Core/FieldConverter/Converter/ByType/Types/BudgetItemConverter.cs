using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter.ByType.Types
{
    /// <summary>The fields of a budget account under "BudgetItem.": its number and description.</summary>
    public class BudgetItemConverter : ConverterBase<ts_DataBudgetItem>
    {
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<ts_DataBudgetItem>("Number", string.Empty, (data, sett, dict) => data == null ? null : data.Number),
            new DynamicConverterField<ts_DataBudgetItem>("Description", string.Empty, (data, sett, dict) => data == null ? null : data.Description)
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        public BudgetItemConverter(ts_DataBudgetItem data) : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "BudgetItem."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
