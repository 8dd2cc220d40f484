/*
 * Exposes a cost-type record to the converter framework under the prefix "OrderCostType.", with
 * one field, "Number", whose value is the record's Name.
 */
namespace Jalbeno.Order
{
    using System.Collections.Generic;
    using System.Linq;

    using Jalbeno.Core;
    using Jalbeno.Core.FieldConverter;
    using Jalbeno.Core.FieldConverter.ConverterFields;
    using Jalbeno.DataClasses.CostManagement;
    using Jalbeno.Framework.Converter.Interfaces;
    public class OrderCostTypeConverter : ConverterBase<ts_DataCostTypes>
    {
        /// <summary>
        /// Built once and shared by every instance. Keys match ignoring case, so "number" finds the
        /// same field as "Number". ToDictionary throws on a repeated name, so each field name must
        /// be unique.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<ts_DataCostTypes>("Number", string.Empty, (data, sett, dict) => data.Name)
        }.ToDictionary(a => a.Name, a => a, System.StringComparer.OrdinalIgnoreCase);

        public OrderCostTypeConverter(ts_DataCostTypes data)
            : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get
            {
                return "OrderCostType.";
            }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get
            {
                return FieldsLookup;
            }
        }
    }
}
