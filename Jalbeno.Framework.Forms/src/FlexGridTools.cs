/*
 * Saves and restores C1FlexGrid column layouts as FlexGridColumnSettings lists, and builds named
 * cell styles from GridCellStyle values. GetGridColumnSettings captures each column's name, width,
 * visibility and position, and ApplyGridColumnSettings replays them. SetStyle names a style by
 * GridCellStyle.ToString(), registers it through AddC1CellStyle and assigns it to one cell. The
 * grid's Styles collection is the shared state, so equal names reuse one style.
 */
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1FlexGrid;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms.GridManager;

namespace Jalbeno.Framework.Forms
{
    public static class FlexGridTools
    {
        public static void ApplyGridColumnSettings([CanBeNull] ColumnCollection cols, [CanBeNull] List<FlexGridColumnSettings> settings)
        {
            if (cols == null || settings == null)
                return;

            
            // Ascending Index order means each Move targets its position after the lower positions
            // have already been handled.
            foreach (var s in settings.OrderBy(s => s.Index))
            {
                C1.Win.C1FlexGrid.Column oCol = cols[s.Name];
                if (oCol != null)
                {
                    oCol.Width = s.Width;
                    oCol.Visible = s.Visible;
                    // A setting with Index 0 or an empty Name only changes width and visibility;
                    // the column is not moved.
                    if (s.Name != string.Empty && s.Index != 0)
                        oCol.Move( s.Index);
                }

            }
        }

        [CanBeNull]
        public static List<FlexGridColumnSettings> GetGridColumnSettings([CanBeNull] ColumnCollection cols)
        {
            if (cols == null)
                return null;
            
            var result = new List<FlexGridColumnSettings>();
            foreach (C1.Win.C1FlexGrid.Column oCol in cols)
            {
                // Index records the current position, which ApplyGridColumnSettings later passes
                // to Move.
                result.Add(new FlexGridColumnSettings { Name = oCol.Name, Visible = oCol.Visible, Width = oCol.Width, Index = oCol.Index });
            }

            return result;
        }

        /// <summary>
        /// Returns the style name given to the cell, or an empty string with nothing changed. Empty
        /// colors in style are filled from the cell's current style, and the passed object is
        /// changed in place. Example: a style with only ForeColor set, on a cell with a BackColor,
        /// takes over that BackColor.
        /// </summary>
        public static string SetStyle(this C1.Win.C1FlexGrid.C1FlexGrid fg, GridCellStyle style, int row, int col)
        {
            string styleString = style.ToString();
            if (string.IsNullOrEmpty(styleString))
            {
                return string.Empty;
            }

            C1.Win.C1FlexGrid.CellStyle exCellStyle = fg.GetCellStyle(row, col);
            if (exCellStyle != null)
            {
                if (style.BackColor.Equals(System.Drawing.Color.Empty))
                {
                    if (!exCellStyle.BackColor.Equals(System.Drawing.Color.Empty))
                    {
                        style.BackColor = exCellStyle.BackColor;
                    }
                }
                if (style.ForeColor.Equals(System.Drawing.Color.Empty))
                {
                    if (!exCellStyle.ForeColor.Equals(System.Drawing.Color.Empty))
                    {
                        style.ForeColor = exCellStyle.ForeColor;
                    }
                }
                // Recomputed after the colors may have changed, so SetCellStyle uses the same name
                // AddC1CellStyle registers.
                styleString = style.ToString();
            }
            // Must come before SetCellStyle so the named style exists in fg.Styles.
            AddC1CellStyle(fg, style);
            fg.SetCellStyle(row, col, styleString);
            return styleString;
        }

        /// <summary>
        /// Adds a style only if its name is not yet present; an existing style with that name is
        /// reused unchanged. Empty colors and a Regular font leave the grid's defaults.
        /// </summary>
        public static void AddC1CellStyle(this C1.Win.C1FlexGrid.C1FlexGrid fg, GridCellStyle style)
        {
            if (!fg.Styles.Contains(style.ToString()))
            {
                var cellStyle = fg.Styles.Add(style.ToString());
                if(!style.BackColor.Equals(System.Drawing.Color.Empty))
                    cellStyle.BackColor = style.BackColor;
                if (!style.ForeColor.Equals(System.Drawing.Color.Empty))
                    cellStyle.ForeColor = style.ForeColor;                                        
                if (style.FontStyle != System.Drawing.FontStyle.Regular)
                    cellStyle.Font = new System.Drawing.Font(fg.Font, style.FontStyle);                                        
            }
        }
    }
}
