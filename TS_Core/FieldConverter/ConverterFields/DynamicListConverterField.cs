using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>
    /// A field that is a table of items of the row (a region of a template), kept to those the filter
    /// accepts for the values named in the region (none named keeps all); the converter of the items
    /// gives the table's records.
    /// </summary>
    public class DynamicListConverterField<T, TItem, TConverter> : ConverterFieldBase<T>, IListConverterField<T> where TConverter : IConverter
    {
        private readonly Func<T, IEnumerable<TItem>> m_getItems;
        private readonly Func<T, IEnumerable<TItem>, TConverter> m_createConverter;
        private readonly Func<TItem, string[], bool> m_filter;

        public DynamicListConverterField(string name, Func<T, IEnumerable<TItem>> getItems, Func<T, IEnumerable<TItem>, TConverter> createConverter, Func<TItem, string[], bool> filter)
            : base(name, string.Empty)
        {
            m_getItems = getItems;
            m_createConverter = createConverter;
            m_filter = filter;
        }

        /// <summary>A list has no value of its own; its items are reached through <see cref="CreateConverter"/>.</summary>
        public override string GetValue(T data, IConverterFieldSetting setting)
        {
            return string.Empty;
        }

        /// <summary>The converter of the row's items that the filter accepts for the values.</summary>
        public IConverter CreateConverter(T data, string[] filterValues)
        {
            IEnumerable<TItem> items = m_getItems(data);
            if (filterValues != null && filterValues.Length > 0)
                items = items.Where(i => m_filter(i, filterValues));
            return m_createConverter(data, items.ToList());
        }
    }
}
