namespace Jalbeno.Core.Export
{
    /// <summary>How a CSV file is written: the separator and the delimiter of values, and whether a header comes first.</summary>
    public class CsvConfiguration
    {
        public CsvConfiguration()
        {
            ValueSeparator = ";";
            ValueDelimiter = "\"";
            WriteHeader = true;
        }

        public string ValueSeparator { get; set; }

        public string ValueDelimiter { get; set; }

        /// <summary>Whether every value is delimited, not only those that need it.</summary>
        public bool AlwaysDelimit { get; set; }

        public bool WriteHeader { get; set; }
    }
}
