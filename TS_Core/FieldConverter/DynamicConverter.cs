/*
 * Builds a converter from parts handed over at construction instead of from a subclass: a prefix,
 * a field table, named sub-converters, a list of sub-converters without a prefix, and child table
 * factories. Each override returns the stored part, so the base class works against these
 * collections. The second constructor always adds a "filename" field that returns the given name,
 * and it leaves the prefix empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>
    /// A converter of one object put together by its caller: its prefix, fields (with "filename", the name of
    /// the document made, when one is given), converters by prefix, converters answering the other names, and
    /// the child tables of the document.
    /// </summary>
    public class DynamicConverter<T> : ConverterBase<T>
    {
        private readonly string m_fieldNamePrefix;
        private readonly Dictionary<string, IConverterField> m_fields;
        private readonly Dictionary<string, Func<T, IConverter>> m_subConverter;
        private readonly List<Func<T, IConverter>> m_directSubConverter;
        private readonly IDictionary<string, Func<IConverter>> m_childConverter;

        public DynamicConverter(T data, string fieldNamePrefix = "", IDictionary<string, Func<T, IConverter>> converters = null, IEnumerable<IConverterField> fields = null,
                                IDictionary<string, Func<IConverter>> childConverters = null)
            : base(data)
        {
            // A null prefix becomes empty.
            m_fieldNamePrefix = fieldNamePrefix ?? string.Empty;
            // Fields go into a case-insensitive table. Two fields with the same name, in any case,
            // make ToDictionary throw.
            m_fields = (fields ?? Enumerable.Empty<IConverterField>()).ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);
            // The converters are copied, so later changes to the caller's dictionary do not reach
            // this instance. The copy uses the default comparer, not the source's.
            m_subConverter = converters == null ? new Dictionary<string, Func<T, IConverter>>() : new Dictionary<string, Func<T, IConverter>>(converters);
            // Starts empty, and this constructor has no parameter to fill it.
            m_directSubConverter = new List<Func<T, IConverter>>();
            m_childConverter = childConverters ?? new Dictionary<string, Func<IConverter>>();
        }

        public DynamicConverter(T item, string fileName, Dictionary<string, IConverterField> fields, Dictionary<string, Func<T, IConverter>> subConverter,
            List<Func<T, IConverter>> directSubConverter, IDictionary<string, Func<IConverter>> childConverter)
            : base(item)
        {
            m_fieldNamePrefix = string.Empty;
            // The table is copied and "filename" is then set by indexer, so it replaces a field
            // named exactly "filename". The copy uses the default comparer, so lookups here are
            // case-sensitive.
            m_fields = new Dictionary<string, IConverterField>(fields ?? new Dictionary<string, IConverterField>());
            // The name is captured once at construction, and a null fileName makes the field's
            // value null.
            m_fields["filename"] = new DynamicConverterField<T>("filename", (d, s) => fileName);
            // Unlike the field table, these three are kept by reference, so changes the caller
            // makes later show through.
            m_subConverter = subConverter ?? new Dictionary<string, Func<T, IConverter>>();
            m_directSubConverter = directSubConverter ?? new List<Func<T, IConverter>>();
            m_childConverter = childConverter ?? new Dictionary<string, Func<IConverter>>();
        }

        public override string FieldNamePrefix
        {
            get { return m_fieldNamePrefix; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return m_fields; }
        }

        public override Dictionary<string, Func<T, IConverter>> SubConverter
        {
            get { return m_subConverter; }
        }

        protected override List<Func<T, IConverter>> DirectSubConverter
        {
            get { return m_directSubConverter; }
        }

        public override IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            // Returns a fresh copy each call, so callers can change it without touching the stored
            // table.
            return m_childConverter.ToDictionary(c => c.Key, c => c.Value);
        }
    }
}
