/*
 * Acts as a converter over exactly one record that answers every field name with empty text and
 * reports success. It has no fields, no settings or condition types, and no child tables. Reset
 * lets that single record be read again.
 */
using System;
using System.Collections.Generic;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>A converter of one record whose every field is empty, for data that is missing.</summary>
    public class EmptyConverter : IConverter
    {
        /// <summary>
        /// Set by the first MoveNext and cleared by Reset.
        /// </summary>
        private bool m_moved;

        public EmptyConverter()
            : this(string.Empty)
        {
        }

        public EmptyConverter(string fieldNamePrefix)
        {
            FieldNamePrefix = fieldNamePrefix;
        }

        public string FieldNamePrefix { get; private set; }

        public Dictionary<string, IConverterField> Fields
        {
            get { return new Dictionary<string, IConverterField>(); }
        }

        public bool MoveNext()
        {
            // The first call returns true, and every later call returns false until Reset.
            bool first = !m_moved;
            m_moved = true;
            return first;
        }

        public void Reset()
        {
            m_moved = false;
        }

        public bool GetValue(string fieldName, out string fieldValue)
        {
            fieldValue = string.Empty;
            // Returns true for any name, so every field counts as found and is filled with empty
            // text.
            return true;
        }

        public bool GetValue(string fieldName, out string fieldValue, string pattern, object parameters)
        {
            fieldValue = string.Empty;
            return true;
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
            // Gives null, while the parameterless overload gives an empty table.
            return null;
        }

        public IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            return new Dictionary<string, Func<IConverter>>();
        }
    }
}
