/*
 * Classes that map the CSV metadata XML: a MetaData root holds CsvFile entries, each file has
 * localized names and Column entries, and each column carries a DataType, a Format, localized
 * names and Relations. A relation names another file and column as strings rather than holding
 * object references.
 */
using System.Xml.Serialization;

namespace Jalbeno.Framework.Csv.MetaData
{
    [XmlRoot("MetaData")]
    public class CsvMetaData
    {
        /// <summary>
        /// XmlElement with no array wrapper writes each file as a repeated CsvFile element directly
        /// under MetaData.
        /// </summary>
        [XmlElement("CsvFile")]
        public CsvFile[] CsvFiles
        { get; set; }
    }
    [XmlRoot("LocalizedValue")]
    public class LocalizedValue
    {
        /// <summary>
        /// Holds whatever culture text the XML carries; CreateLocalizedValue fills it with a
        /// two-letter language code.
        /// </summary>
        [XmlAttribute("Culture")]
        public string Culture
        { set; get; }
        [XmlAttribute("Value")]
        public string Value
        { set; get; }
    }
    [XmlRoot("CsvColumn")]
    public class CsvColumn
    {
        [XmlAttribute("Name")]
        public string Name
        { set; get; }
        /// <summary>
        /// Serialized as a nested DataType element, so an enum column keeps its AvailableValues
        /// inside the column.
        /// </summary>
        [XmlElement("DataType")]
        public CsvDataType DataType
        { set; get; }
        [XmlAttribute("Format")]
        public string Format
        { set; get; }
        [XmlArray("Relations"), XmlArrayItem("Relation")]
        public CsvRelation[] Relations
        { set; get; }
        [XmlArray("LocalizedNames"), XmlArrayItem("LocalizedName")]
        public LocalizedValue[] LocalizedNames
        { set; get; }
    }
    [XmlRoot("CsvFile")]
    public class CsvFile
    {
        [XmlAttribute("Name")]
        public string Name
        { get; set; }
        [XmlAttribute("DisplayFormat")]
        public string DisplayFormat
        { get; set; }
        [XmlArray("LocalizedNames"), XmlArrayItem("LocalizedName")]
        public LocalizedValue[] LocalizedNames
        { set; get; }
        [XmlArray("Columns"), XmlArrayItem("Column")]
        public CsvColumn[] Columns
        { get; set; }
    }
    [XmlRoot("Relation")]
    public class CsvRelation
    {
        /// <summary>
        /// Holds a target file's Name as text; the XmlSerializer does not check that such a file or
        /// column exists.
        /// </summary>
        [XmlAttribute("CsvFile")]
        public string CsvFile
        { set; get; }
        [XmlAttribute("Column")]
        public string Column
        { set; get; }
        [XmlAttribute("DisplayFormat")]
        public string DisplayFormat
        { set; get; }
        [XmlArray("LocalizedNames"), XmlArrayItem("LocalizedName")]
        public LocalizedValue[] LocalizedNames
        { set; get; }
    }
}
