using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalbeno.Core.Export
{
    /// <summary>The settings of an export to a file of fixed field length: its fields (with their lengths) and what ends a record.</summary>
    public class FixedFieldLengthFileConfiguration
    {
        public FixedFieldLengthFileConfiguration()
        {
            FieldConfigurations = new List<FieldConfiguration>();
            NewLineTerminator = "\r\n";
        }

        public List<FieldConfiguration> FieldConfigurations { get; set; }

        /// <summary>The characters that end a record (an attribute, whose "\r\n" XmlSerializer reads back, where an element's whitespace is read as "").</summary>
        [XmlAttribute]
        public string NewLineTerminator { get; set; }
    }
}
