/*
 * Reads the Compta value from an order's budget and exposes it as the only field under the
 * "Budget." prefix. The field table is shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Order.Properties;

namespace Jalbeno.Order
{
    public class OrderBudgetConverter : ConverterBase<ts_DataOrder>
    {
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<ts_DataOrder>("Compta", Resources.OrderBudgetConverter_Compta_Description,
                (data, sett, dict) => data.Budget == null ? "" : data.Budget.Compta),
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        public OrderBudgetConverter(ts_DataOrder data) : base(data)
        {
        }

        public override string FieldNamePrefix => "Budget.";

        public override Dictionary<string, IConverterField> Fields => FieldsLookup;
    }
}
