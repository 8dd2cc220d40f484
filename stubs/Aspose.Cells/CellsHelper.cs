// Stand-in for Aspose.Cells (not to be had): cell names ("B3") and zero-based indexes.
using System;

namespace Aspose.Cells
{
    public static class CellsHelper
    {
        public static void CellNameToIndex(string cellName, out int row, out int column)
        {
            int i = 0;
            column = 0;
            string name = cellName.Replace("$", string.Empty).ToUpperInvariant();
            while (i < name.Length && char.IsLetter(name[i]))
                column = column * 26 + (name[i++] - 'A' + 1);
            column--;
            row = int.Parse(name.Substring(i)) - 1;
        }

        public static string CellIndexToName(int row, int column)
        {
            return ColumnIndexToName(column) + RowIndexToName(row);
        }

        public static string ColumnIndexToName(int column)
        {
            string name = string.Empty;
            for (int c = column + 1; c > 0; c = (c - 1) / 26)
                name = (char)('A' + (c - 1) % 26) + name;
            return name;
        }

        public static string RowIndexToName(int row)
        {
            return (row + 1).ToString();
        }
    }
}
