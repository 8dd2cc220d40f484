using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields.Base;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.FieldConverter;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>
    /// A converter over records of type T. A field name may start with FieldNamePrefix (in any case); the
    /// rest names a field of Fields, or starts with the prefix of a sub-converter, which gets the rest
    /// for the current record. Reading a value before the first MoveNext reads the first record.
    /// </summary>
    public abstract class ConverterBase<T> : IConverter
    {
        private readonly IList<T> m_items;
        private int m_index = -1;

        protected ConverterBase(T data)
        {
            m_items = new List<T> { data };
        }

        public abstract string FieldNamePrefix { get; }

        public abstract Dictionary<string, IConverterField> Fields { get; }

        /// <summary>The converters of data of the record by their field name prefix.</summary>
        public virtual Dictionary<string, Func<T, IConverter>> SubConverter
        {
            get { return new Dictionary<string, Func<T, IConverter>>(); }
        }

        /// <summary>Values handed to every field.</summary>
        protected IDictionary<string, object> SettingsDictionary
        {
            get { return new Dictionary<string, object>(); }
        }

        /// <summary>The current record.</summary>
        public T CurrentItem
        {
            get
            {
                if (m_index < 0)
                    MoveNext();
                return m_index < m_items.Count ? m_items[m_index] : default(T);
            }
        }

        public bool MoveNext()
        {
            if (m_index < m_items.Count)
                m_index++;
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

        public bool GetValue(string fieldName, out string fieldValue, string pattern, object parameters)
        {
            fieldValue = string.Empty;
            string name = fieldName.StartsWith(FieldNamePrefix, StringComparison.OrdinalIgnoreCase) ? fieldName.Substring(FieldNamePrefix.Length) : fieldName;

            IConverterField field;
            if (Fields.TryGetValue(name, out field))
            {
                fieldValue = ((ConverterFieldBase<T>)field).GetValue(CurrentItem, parameters as IConverterFieldSetting, SettingsDictionary) ?? string.Empty;
                return true;
            }

            foreach (KeyValuePair<string, Func<T, IConverter>> sub in SubConverter.Where(s => name.StartsWith(s.Key, StringComparison.OrdinalIgnoreCase)))
            {
                return sub.Value(CurrentItem).GetValue(name.Substring(sub.Key.Length), out fieldValue, pattern, parameters);
            }
            return false;
        }

        /// <summary>The text with each field [Name] replaced by its value for the current record.</summary>
        public string EvaluateString(string text)
        {
            return FieldParser.EvaluateString(text, args =>
            {
                string value;
                GetValue(args.Field.Name, out value);
                args.Replacement = value;
            }, true);
        }

        public IConverter GetChildConverter(string tableName)
        {
            Func<IConverter> child;
            return GetChildConverter().TryGetValue(tableName, out child) ? child() : null;
        }

        public virtual IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            return new Dictionary<string, Func<IConverter>>();
        }
    }
}
