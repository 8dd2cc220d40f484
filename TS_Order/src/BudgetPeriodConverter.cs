/*
 * Exposes a budget period's Name as a single named converter field under the "BudgetPeriod."
 * prefix. The field table is built once and shared by every instance.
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
    public class BudgetPeriodConverter : ConverterBase<ts_DataBudgetPeriod>
    {
        /// <summary>
        /// Keys are matched case-insensitively, so "name" and "NAME" find the same field. A
        /// duplicate name in the array would make ToDictionary throw when the type initializes.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<ts_DataBudgetPeriod>("Name", Resources.BudgetPeriodConverter_Name_Description,
                (data, sett, dict) => data.Name),
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        public BudgetPeriodConverter(ts_DataBudgetPeriod data) : base(data)
        {
        }

        public override string FieldNamePrefix => "BudgetPeriod.";

        public override Dictionary<string, IConverterField> Fields => FieldsLookup;
    }
}
