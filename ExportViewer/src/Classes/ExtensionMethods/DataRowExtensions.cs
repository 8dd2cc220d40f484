using System.Data;

namespace ClassLibrary.Classes.ExtensionMethods {
    /// <summary>
    /// Erweitert System.Data.DataRow.
    /// </summary>
    public static class DataRowExtensions {
        /// <summary>
        /// Liefert eine Spalte an einem bestimmten Ordinalwert.
        /// </summary>
        public static DataColumn GetColumn(this DataRow row, int ordinal) {
            // Resolves through the owning table, so the row must belong to a table.
            return row.Table.Columns[ordinal];
        }
    }
}
