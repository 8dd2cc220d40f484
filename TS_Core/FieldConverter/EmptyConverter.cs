using System;
using System.Collections.Generic;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>A converter without records or fields.</summary>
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
            return GetValue(fieldName, out fieldValue);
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
