/*
 * Feeds fixed records to the merge code through IConverter. MoveNext advances a cursor over the
 * records, GetValue reads from the record under the cursor, and GetChildConverter calls the lambda
 * registered for a table name. TestConverterFactory returns no merge-field converter for any
 * table.
 */
using System;
using System.Collections.Generic;
using Jalbeno.Framework.Converter;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Tests.Aspose
{
    /// <summary>Records of named values with child tables, as the program's converters give them.</summary>
    internal class TestConverter : IConverter
    {
        private readonly IList<Dictionary<string, string>> m_records;
        private readonly Dictionary<string, Func<IConverter>> m_children = new Dictionary<string, Func<IConverter>>();
        /// <summary>
        /// -1 puts the cursor before the first record, so GetValue finds nothing until MoveNext has
        /// been called. Reset puts the cursor back there.
        /// </summary>
        private int m_index = -1;

        public TestConverter(params Dictionary<string, string>[] records)
        {
            m_records = records;
        }

        public TestConverter WithChild(string name, Func<IConverter> child)
        {
            m_children[name] = child;
            return this;
        }

        public string FieldNamePrefix { get { return "Test"; } }
        public Dictionary<string, IConverterField> Fields { get; } = new Dictionary<string, IConverterField>();

        public bool MoveNext()
        {
            // The cursor keeps advancing past the end. With two records, the calls give true,
            // true, false, and every later call stays false.
            return ++m_index < m_records.Count;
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
            // pattern and parameters are ignored. Outside the records, fieldValue stays empty.
            // When the current record lacks the name, TryGetValue overwrites fieldValue with null.
            return m_index >= 0 && m_index < m_records.Count && m_records[m_index].TryGetValue(fieldName, out fieldValue);
        }

        public Type GetConverterFieldSettingsType(string contentPath)
        {
            return null;
        }

        public Type GetConditionType(string contentPath)
        {
            return null;
        }

        public IDictionary<string, string> GetFieldNamesAndDescriptions()
        {
            return new Dictionary<string, string>();
        }

        public IConverter GetChildConverter(string tableName)
        {
            Func<IConverter> child;
            // An unregistered table name gives null.
            return m_children.TryGetValue(tableName, out child) ? child() : null;
        }

        public IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            return m_children;
        }
    }

    internal class TestConverterFactory : ConverterFactoryBase
    {
        public override IConverter GetMergeFieldConverter(string tableName)
        {
            return null;
        }
    }
}
