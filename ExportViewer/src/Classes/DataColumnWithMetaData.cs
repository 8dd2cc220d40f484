/*
 * A DataColumn carrying CSV column metadata and a display format, used to render cell values and
 * to pick a header name for a culture.
 */
using System.Data;

using Jalbeno.Framework.Csv.MetaData;
using System.Globalization;
using ClassLibrary.Classes.ExtensionMethods;

namespace ClassLibrary.Classes {
    /// <summary>
    /// Wird als Kopf einer Spalte verwendet.
    /// </summary>
    public class DataColumnWithMetaData : DataColumn {
        public DataColumnWithMetaData(string headerName) : base(headerName) { }

        public CsvColumn ColumnMetaData { get; set; }

        public string DisplayFormat { get; set; }

        /// <summary>
        /// Formattable values such as numbers and dates use DisplayFormat with the current culture,
        /// and a null DisplayFormat gives the general format; any other value falls back to
        /// ToString.
        /// </summary>
        public string GetFormattedValue(object value) {
            System.IFormattable iFormattable = value as System.IFormattable;
            if(iFormattable != null) {
                return iFormattable.ToString(this.DisplayFormat, CultureInfo.CurrentCulture);
            }
            else {
                return value.ToString();
            }
        }

        /// <summary>
        /// Falls back to ColumnName when there is no metadata, no localized names, or no entry
        /// whose culture equals the two-letter ISO language name of culture, e.g. "de" for de-CH.
        /// </summary>
        public string GetLocalizedName(CultureInfo culture) {
            if(this.ColumnMetaData == null || this.ColumnMetaData.LocalizedNames == null) {
                return this.ColumnName;
            }

            LocalizedValue[] names = this.ColumnMetaData.LocalizedNames;
            string localizedName = names.GetLocalizedValue(culture);
            if(localizedName != null) {
                return localizedName;
            }
            else {
                return this.ColumnName;
            }
        }
    }
}
