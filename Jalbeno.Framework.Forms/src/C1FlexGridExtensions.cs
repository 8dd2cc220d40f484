using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Helpers of grids bound to a data source.</summary>
    public static class C1FlexGridExtensions
    {
        /// <summary>A right click selects the cell under the mouse unless it lies in the selection (for context menus).</summary>
        public static void MouseDownSelection(object sender, MouseEventArgs e)
        {
            var grid = sender as C1FlexGrid;
            if (grid == null || e.Button != MouseButtons.Right)
                return;
            HitTestInfo hit = grid.HitTest(e.X, e.Y);
            if (hit.Type == HitTestTypeEnum.Cell && !grid.Selection.Contains(hit.Row, hit.Column))
                grid.Select(hit.Row, hit.Column);
        }

        /// <summary>The index in the data source of the current row's item; -1 for none.</summary>
        public static int GetDataIndex(this C1FlexGrid grid)
        {
            return grid.Row < grid.Rows.Fixed || grid.Row >= grid.Rows.Count ? -1 : grid.Rows[grid.Row].DataIndex;
        }

        /// <summary>The current row's item, taken from the data source (of the type given) by the item's index.</summary>
        public static T GetDataObject<TDataSource, T>(this C1FlexGrid grid, Func<TDataSource, int, T> getItem) where TDataSource : class where T : class
        {
            var dataSource = grid.DataSource as TDataSource;
            int index = grid.GetDataIndex();
            return dataSource == null || index < 0 ? null : getItem(dataSource, index);
        }
    }
}
