/*
 * Converts a list of conditions to and from one XML document that holds them as an array of the
 * given condition type. Both directions use an XmlSerializer for the array type, so a string
 * written by GetSettingsString reads back with GetSettingsObject and the same type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Framework.Converter
{
    /// <summary>The condition serializer registered by the program start: the conditions as an XML array.</summary>
    public class ConverterConditionSerializerService : IConverterConditionSerializerService
    {
        public IList<object> GetSettingsObject(string conditions, Type conditionType)
        {
            // A null or empty string yields an empty list without any XML parsing.
            if (string.IsNullOrEmpty(conditions))
                return new List<object>();
            // The serializer is built for the array type (for example Foo becomes Foo[]), matching
            // the root that GetSettingsString writes.
            var array = (Array)new XmlSerializer(conditionType.MakeArrayType()).Deserialize(new StringReader(conditions));
            return array.Cast<object>().ToList();
        }

        public string GetSettingsString(IList<object> conditions, Type conditionType)
        {
            // The typed array is needed for the serializer; SetValue throws if an element is not
            // of the condition type.
            Array array = Array.CreateInstance(conditionType, conditions.Count);
            for (int i = 0; i < conditions.Count; i++)
                array.SetValue(conditions[i], i);
            var writer = new StringWriter();
            new XmlSerializer(conditionType.MakeArrayType()).Serialize(writer, array);
            return writer.ToString();
        }
    }
}
