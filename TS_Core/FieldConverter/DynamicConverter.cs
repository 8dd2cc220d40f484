using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>A converter of one object put together by its caller: its prefix, fields, sub converters and child tables.</summary>
    public class DynamicConverter<T> : ConverterBase<T>
    {
        private readonly string m_fieldNamePrefix;
        private readonly Dictionary<string, IConverterField> m_fields;
        private readonly Dictionary<string, Func<T, IConverter>> m_subConverter;
        private readonly IDictionary<string, Func<IConverter>> m_childConverter;

        public DynamicConverter(T data, string fieldNamePrefix = "", IDictionary<string, Func<T, IConverter>> converters = null, IEnumerable<IConverterField> fields = null,
                                IDictionary<string, Func<IConverter>> childConverters = null)
            : base(data)
        {
            m_fieldNamePrefix = fieldNamePrefix ?? string.Empty;
            m_fields = (fields ?? Enumerable.Empty<IConverterField>()).ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);
            m_subConverter = converters == null ? new Dictionary<string, Func<T, IConverter>>() : new Dictionary<string, Func<T, IConverter>>(converters);
            m_childConverter = childConverters ?? new Dictionary<string, Func<IConverter>>();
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

        public override IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            return m_childConverter;
        }
    }
}
