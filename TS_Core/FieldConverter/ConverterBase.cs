using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Core.FieldConverter.ConverterFields.Base;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.FieldConverter;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>
    /// The base of the converters: gives the values of the fields of its rows (of type T) record by
    /// record. A field name may carry the converter's prefix. A name that starts with a key of
    /// <see cref="SubConverter"/> goes (without the key) to the converter that key makes of the row; a
    /// name no field has goes to the <see cref="DirectSubConverter"/> converters in turn. List fields
    /// are the child tables (regions) of a record.
    /// </summary>
    public abstract class ConverterBase<T> : IConverter<T>
    {
        private const string ExpressionPrefix = "Expression.Eval:";

        private static readonly Regex s_fieldReference = new Regex(@"[A-Za-z_][A-Za-z0-9_.]*");

        private readonly IList<T> m_items;
        private int m_index = -1;

        protected ConverterBase(IList<T> items)
        {
            m_items = items ?? new List<T>();
        }

        protected ConverterBase(IEnumerable<T> items)
            : this(items == null ? null : (IList<T>)items.ToList())
        {
        }

        protected ConverterBase(T item)
            : this(item == null ? new List<T>() : new List<T> { item })
        {
        }

        public abstract string FieldNamePrefix { get; }

        public abstract Dictionary<string, IConverterField> Fields { get; }

        /// <summary>The converters of parts of a row, by the prefix of their field names (e.g. "production.").</summary>
        public virtual Dictionary<string, Func<T, IConverter>> SubConverter
        {
            get { return new Dictionary<string, Func<T, IConverter>>(); }
        }

        /// <summary>Converters of the row that answer the field names this converter does not know.</summary>
        protected virtual List<Func<T, IConverter>> DirectSubConverter
        {
            get { return new List<Func<T, IConverter>>(); }
        }

        private IDictionary<string, object> m_settingsDictionary = new Dictionary<string, object>();

        /// <summary>Values handed to every field (e.g. "HideSecretComEntries").</summary>
        public IDictionary<string, object> SettingsDictionary
        {
            get { return m_settingsDictionary; }
            set { m_settingsDictionary = value ?? new Dictionary<string, object>(); }
        }

        /// <summary>The row of the current record; default before the first and after the last.</summary>
        protected T CurrentItem
        {
            get { return m_index >= 0 && m_index < m_items.Count ? m_items[m_index] : default(T); }
        }

        /// <summary>The row of the current record (the default before the first and after the last).</summary>
        public T Current
        {
            get { return m_index >= 0 && m_index < m_items.Count ? m_items[m_index] : default(T); }
        }

        public bool MoveNext()
        {
            if (++m_index >= m_items.Count)
                return false;
            OnMoveNext(CurrentItem);
            return true;
        }

        /// <summary>Called when the converter moved to the record of the row.</summary>
        protected virtual void OnMoveNext(T data)
        {
        }

        public void Reset()
        {
            m_index = -1;
        }

        public bool GetValue(string fieldName, out string fieldValue)
        {
            return GetValue(fieldName, out fieldValue, null, null);
        }

        public bool GetValue(string fieldName, out string fieldValue, string pattern)
        {
            return GetValue(fieldName, out fieldValue, pattern, null);
        }

        public bool GetValue(string fieldName, out string fieldValue, string pattern, object parameters)
        {
            fieldValue = string.Empty;
            if (m_index < 0 || m_index >= m_items.Count || string.IsNullOrEmpty(fieldName))
                return false;
            return InternalGetValue(CurrentItem, fieldName, out fieldValue, pattern, parameters);
        }

        /// <summary>The value of the field in the record of the row (the fields, then the sub converters).</summary>
        protected virtual bool InternalGetValue(T data, string fieldName, out string fieldValue, string pattern, object parameters)
        {
            fieldValue = string.Empty;
            string name = fieldName.StartsWith(FieldNamePrefix, StringComparison.OrdinalIgnoreCase) && fieldName.Length > FieldNamePrefix.Length
                ? fieldName.Substring(FieldNamePrefix.Length) : fieldName;
            IConverterFieldSetting setting = parameters as IConverterFieldSetting ?? new ConverterFieldSetting { Pattern = pattern };
            if (string.IsNullOrEmpty(setting.Pattern) && !string.IsNullOrEmpty(pattern))
                setting.Pattern = pattern;

            ConverterFieldBase<T> field = FindField(name) as ConverterFieldBase<T>;
            if (field != null)
            {
                fieldValue = field.GetValue(data, setting, SettingsDictionary) ?? string.Empty;
                return true;
            }

            foreach (KeyValuePair<string, Func<T, IConverter>> sub in SubConverter)
            {
                if (name.StartsWith(sub.Key, StringComparison.OrdinalIgnoreCase))
                {
                    IConverter converter = sub.Value(data);
                    return converter.MoveNext() && converter.GetValue(name.Substring(sub.Key.Length), out fieldValue, pattern, setting);
                }
            }

            foreach (Func<T, IConverter> direct in DirectSubConverter)
            {
                IConverter converter = direct(data);
                if (converter.MoveNext() && converter.GetValue(name, out fieldValue, pattern, setting))
                    return true;
            }
            return false;
        }

        /// <summary>The field with the name; null when the converter has none.</summary>
        public IConverterField GetConverterField(string name)
        {
            return FindField(name);
        }

        [Obsolete("Use GetFieldNamesAndDescriptions instead")]
        public virtual string[] GetFieldNames()
        {
            return GetFieldNamesAndDescriptions().Keys.ToArray();
        }

        /// <summary>
        /// The names of the fields and their descriptions, with those of the sub converters of the
        /// current record (a converter of no record makes them of the default value): a sub converter's
        /// under its key, a direct sub converter's under its own prefix.
        /// </summary>
        public virtual IDictionary<string, string> GetFieldNamesAndDescriptions()
        {
            Dictionary<string, string> result = Fields.Values.ToDictionary(f => f.Name, f => f.Description, StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, Func<T, IConverter>> sub in SubConverter)
            {
                foreach (KeyValuePair<string, string> field in sub.Value(CurrentItem).GetFieldNamesAndDescriptions())
                    result[sub.Key + field.Key] = field.Value;
            }
            foreach (Func<T, IConverter> direct in DirectSubConverter)
            {
                IConverter converter = direct(CurrentItem);
                foreach (KeyValuePair<string, string> field in converter.GetFieldNamesAndDescriptions())
                    result[converter.FieldNamePrefix + field.Key] = field.Value;
            }
            return result;
        }

        /// <summary>The type of the settings of the field (its name may carry the prefix); null for an unknown field or one without settings.</summary>
        public Type GetConverterFieldSettingsType(string contentPath)
        {
            if (string.IsNullOrEmpty(contentPath))
                return null;
            string name = contentPath.StartsWith(FieldNamePrefix, StringComparison.OrdinalIgnoreCase) && contentPath.Length > FieldNamePrefix.Length
                ? contentPath.Substring(FieldNamePrefix.Length) : contentPath;
            IConverterField field = FindField(name);
            return field == null ? null : field.SettingsType;
        }

        /// <summary>The type of the conditions of the field; the fields of these converters take none.</summary>
        public Type GetConditionType(string contentPath)
        {
            return null;
        }

        /// <summary>The converter of the child table (a list field, "name§item_a,b" filters it) of the current record; null when there is none.</summary>
        public IConverter GetChildConverter(string tableName)
        {
            string[] parts = tableName.Split('§');
            Func<IConverter> child = GetChildConverter().Where(c => string.Equals(c.Key, parts[0], StringComparison.OrdinalIgnoreCase)).Select(c => c.Value).FirstOrDefault();
            if (child != null)
                return child();

            string name = parts[0].StartsWith(FieldNamePrefix, StringComparison.OrdinalIgnoreCase) ? parts[0].Substring(FieldNamePrefix.Length) : parts[0];
            IListConverterField<T> list = FindField(name) as IListConverterField<T>;
            if (list == null || m_index < 0 || m_index >= m_items.Count)
                return null;
            string[] filter = parts.Skip(1).Where(p => p.StartsWith("item_", StringComparison.OrdinalIgnoreCase))
                                   .SelectMany(p => p.Substring(5).Split(',')).ToArray();
            return list.CreateConverter(CurrentItem, filter);
        }

        public virtual IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            return new Dictionary<string, Func<IConverter>>();
        }

        /// <summary>
        /// The text with each field [name§format_...] replaced by its value in the current record;
        /// [Expression.Eval:...] computes the arithmetic expression after putting the values of the field
        /// names in it.
        /// </summary>
        public string EvaluateString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            return FieldParser.EvaluateString(text, args =>
            {
                string code = args.Field.Name;
                if (code.StartsWith(ExpressionPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    args.Replacement = Evaluate(code.Substring(ExpressionPrefix.Length));
                    return;
                }
                Field field = new FieldParser { IgnoreBadFormat = true }.ParseField("[" + code + "]");
                string value;
                string format = null;
                if (field != null)
                    field.Properties.TryGetValue("format", out format);
                args.Replacement = field != null && GetValue(field.Name, out value, format, null) ? value : string.Empty;
            }, true);
        }

        private string Evaluate(string expression)
        {
            string arithmetic = s_fieldReference.Replace(expression, match =>
            {
                string value;
                double number;
                if (GetValue(match.Value, out value) && double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                    return number.ToString(CultureInfo.InvariantCulture);
                return match.Value;
            });
            object result = new DataTable().Compute(arithmetic, string.Empty);
            return Convert.ToDouble(result, CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture);
        }

        private IConverterField FindField(string name)
        {
            IConverterField field;
            if (Fields.TryGetValue(name, out field))
                return field;
            return Fields.Values.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
