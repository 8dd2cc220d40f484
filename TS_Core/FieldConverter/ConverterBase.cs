using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.FieldConverter;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>
    /// The base of the converters of data of type T: the fields are named FieldNamePrefix + field name;
    /// a sub converter (by its key) gives the fields of an object of the data under FieldNamePrefix +
    /// key + its field names, a direct sub converter those of the same data under its own names; child
    /// converters give the tables of the current record. A converter of one object (even null) has
    /// one record.
    /// </summary>
    public abstract class ConverterBase<T> : IConverter, IFieldNamesAndDescriptions
    {
        private static readonly Dictionary<string, Func<T, IConverter>> s_noSubConverter = new Dictionary<string, Func<T, IConverter>>();
        private static readonly List<Func<T, IConverter>> s_noDirectSubConverter = new List<Func<T, IConverter>>();

        private readonly IList<T> m_items;
        private int m_index = -1;

        protected ConverterBase(T data)
        {
            m_items = new List<T> { data };
        }

        protected ConverterBase(IEnumerable<T> data)
        {
            m_items = data == null ? new List<T>() : data.ToList();
        }

        public abstract string FieldNamePrefix { get; }

        public abstract Dictionary<string, IConverterField> Fields { get; }

        /// <summary>The converters of objects of the data, by the key their fields are named with.</summary>
        public virtual Dictionary<string, Func<T, IConverter>> SubConverter
        {
            get { return s_noSubConverter; }
        }

        /// <summary>The converters of the same data whose fields are named with their own prefix.</summary>
        protected virtual List<Func<T, IConverter>> DirectSubConverter
        {
            get { return s_noDirectSubConverter; }
        }

        /// <summary>The current record; default before the first and after the last.</summary>
        public T CurrentItem
        {
            get { return m_index >= 0 && m_index < m_items.Count ? m_items[m_index] : default(T); }
        }

        public bool MoveNext()
        {
            if (m_index < m_items.Count)
            {
                m_index++;
            }
            return m_index < m_items.Count;
        }

        public void Reset()
        {
            m_index = -1;
        }

        public bool GetValue(string fieldName, out string fieldValue)
        {
            return GetValue(fieldName, out fieldValue, null, null);
        }

        /// <summary>
        /// The text of the field in the current record, formatted with the pattern when it has one; false
        /// (and an empty text) when no field of the name is known.
        /// </summary>
        public bool GetValue(string fieldName, out string fieldValue, string pattern, object parameters)
        {
            fieldValue = string.Empty;
            if (string.IsNullOrEmpty(fieldName))
            {
                return false;
            }
            T data = CurrentItem;
            if (fieldName.StartsWith(FieldNamePrefix, StringComparison.OrdinalIgnoreCase))
            {
                string name = fieldName.Substring(FieldNamePrefix.Length);
                IConverterField field;
                if (Fields.TryGetValue(name, out field) && field is IConverterField<T>)
                {
                    fieldValue = ((IConverterField<T>)field).GetValue(data, parameters as IConverterFieldSetting,
                        new Dictionary<string, object> { { "pattern", pattern } }) ?? string.Empty;
                    return true;
                }
                foreach (KeyValuePair<string, Func<T, IConverter>> sub in SubConverter)
                {
                    if (name.StartsWith(sub.Key, StringComparison.OrdinalIgnoreCase))
                    {
                        IConverter converter = sub.Value(data);
                        converter.MoveNext();
                        return converter.GetValue(converter.FieldNamePrefix + name.Substring(sub.Key.Length), out fieldValue, pattern, parameters);
                    }
                }
            }
            foreach (Func<T, IConverter> direct in DirectSubConverter)
            {
                IConverter converter = direct(data);
                converter.MoveNext();
                if (converter.GetValue(fieldName, out fieldValue, pattern, parameters))
                {
                    return true;
                }
            }
            return false;
        }

        public IConverter GetChildConverter(string tableName)
        {
            Func<IConverter> child;
            IDictionary<string, Func<IConverter>> children = GetChildConverter();
            string key = children.Keys.FirstOrDefault(k => string.Equals(k, tableName, StringComparison.OrdinalIgnoreCase));
            return key != null && children.TryGetValue(key, out child) ? child() : null;
        }

        public virtual IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            return new Dictionary<string, Func<IConverter>>();
        }

        /// <summary>The full names of the fields (those of the sub converters included) with their descriptions.</summary>
        public virtual IDictionary<string, string> GetFieldNamesAndDescriptions()
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (IConverterField field in Fields.Values)
            {
                result[FieldNamePrefix + field.Name] = field.Description;
            }
            foreach (KeyValuePair<string, Func<T, IConverter>> sub in SubConverter)
            {
                IConverter converter = sub.Value(default(T));
                foreach (KeyValuePair<string, string> field in FieldNamesOf(converter))
                {
                    result[FieldNamePrefix + sub.Key + field.Key.Substring(converter.FieldNamePrefix.Length)] = field.Value;
                }
            }
            foreach (Func<T, IConverter> direct in DirectSubConverter)
            {
                foreach (KeyValuePair<string, string> field in FieldNamesOf(direct(default(T))))
                {
                    result[field.Key] = field.Value;
                }
            }
            return result;
        }

        /// <summary>The settings type of the field of the full name; null for an unknown field or one without settings.</summary>
        public Type GetConverterFieldSettingsType(string contentPath)
        {
            IConverterField field = FindField(contentPath);
            return field == null ? null : field.SettingsType;
        }

        /// <summary>The type of the conditions of the field; the fields of these converters take none.</summary>
        public Type GetConditionType(string contentPath)
        {
            return null;
        }

        /// <summary>Replaces each [field name] of the text (with its §format_... pattern) by the field's text in the current record; unknown fields stay.</summary>
        public string EvaluateString(string text)
        {
            FieldParser parser = new FieldParser { IgnoreBadFormat = true };
            return FieldParser.EvaluateString(text ?? string.Empty, args =>
            {
                Field field = parser.ParseField("[" + args.Field.Name + "]");
                string pattern = null;
                string value;
                if (field != null)
                {
                    field.Properties.TryGetValue("format", out pattern);
                }
                args.Replacement = field != null && GetValue(field.Name, out value, pattern, null) ? value : "[" + args.Field.Name + "]";
            }, true);
        }

        private IConverterField FindField(string contentPath)
        {
            if (contentPath == null || !contentPath.StartsWith(FieldNamePrefix, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            IConverterField field;
            return Fields.TryGetValue(contentPath.Substring(FieldNamePrefix.Length), out field) ? field : null;
        }

        private static IDictionary<string, string> FieldNamesOf(IConverter converter)
        {
            IFieldNamesAndDescriptions names = converter as IFieldNamesAndDescriptions;
            return names != null
                ? names.GetFieldNamesAndDescriptions()
                : converter.Fields.Values.ToDictionary(f => converter.FieldNamePrefix + f.Name, f => f.Description);
        }
    }
}
