using System;
using System.Collections.Generic;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>A converter with no fields and no records, standing for a missing object: its fields are empty.</summary>
    public class EmptyConverter : IConverter
    {
        public string FieldNamePrefix
        {
            get { return string.Empty; }
        }

        public Dictionary<string, IConverterField> Fields
        {
            get { return new Dictionary<string, IConverterField>(); }
        }

        public bool MoveNext()
        {
            return false;
        }

        public void Reset()
        {
        }

        public bool GetValue(string fieldName, out string fieldValue)
        {
            fieldValue = string.Empty;
            return false;
        }

        public bool GetValue(string fieldName, out string fieldValue, string pattern, object parameters)
        {
            fieldValue = string.Empty;
            return false;
        }

        public IConverter GetChildConverter(string tableName)
        {
            return null;
        }

        public IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            return new Dictionary<string, Func<IConverter>>();
        }
    }
}
