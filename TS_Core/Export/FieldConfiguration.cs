namespace Jalbeno.Core.Export
{
    /// <summary>
    /// A column of a configurable export: the field (by its key), its header, the format and culture
    /// of its value and, for files of fixed field length, its length and alignment.
    /// </summary>
    public class FieldConfiguration
    {
        public FieldConfiguration()
        {
            PaddingChar = " ";
        }

        public string ExportFieldId { get; set; }

        /// <summary>The header of the column; empty for the field's name.</summary>
        public string Header { get; set; }

        /// <summary>The format of the value (for a fixed value field: the value itself).</summary>
        public string Format { get; set; }

        /// <summary>The name of the culture the value is written in; empty for the invariant culture.</summary>
        public string CultureName { get; set; }

        /// <summary>The length of the field in a file of fixed field length; 0 leaves the value as it is.</summary>
        public int Length { get; set; }

        /// <summary>Whether a value shorter than the length is filled up on the left.</summary>
        public bool AlignRight { get; set; }

        /// <summary>The character a value shorter than the length is filled up with.</summary>
        public string PaddingChar { get; set; }
    }
}
