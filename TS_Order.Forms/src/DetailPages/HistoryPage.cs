/*
 * Shows a list of history entries in a read-only grid that can be printed. Each column binds to a
 * property of the history model by name. LoadData replaces the grid's whole data source with the
 * entries it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Services;
using Jalbeno.Framework;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms.DetailPages
{
    /// <summary>The recorded changes of an order, newest first, in a grid that can be printed.</summary>
    public class HistoryPage : UserControl
    {
        private readonly ctrlDataClassGrid m_grid = new ctrlDataClassGrid { Dock = DockStyle.Fill };

        public HistoryPage()
        {
            Controls.Add(m_grid);
            // In the designer only the empty grid is added, without columns or options.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }
            m_grid.AllowEditing = false;
            m_grid.IsMenuVisible = true;
            m_grid.ShowPrintButton = true;
            // The save button is removed by its key because this grid cannot be edited, so there
            // is nothing to save.
            m_grid.HeaderStrip.Items.RemoveByKey("btnSaveItem");
            // Printing opens a preview by default, captioned for the history document.
            m_grid.PrintOptions = new GridPrintOptions { DefaultOutputFunction = OutputFunction.Preview, DialogCaption = Resources.HistoryPage_PrintDocumentCaption };
            m_grid.Columns.Add(new GridColumn("Type", Resources.HistoryPage_Type_Caption, typeof(string), 100));
            m_grid.Columns.Add(new GridColumn("ChangeType", Resources.HistoryPage_ChangeType_Caption, typeof(string), 80));
            m_grid.Columns.Add(new GridColumn("DateOfChange", Resources.HistoryPage_DateOfChange_Caption, typeof(DateTime), 120) { Format = "g" });
            m_grid.Columns.Add(new GridColumn("User", Resources.HistoryPage_UserIndex_Caption, typeof(string), 100));
            m_grid.Columns.Add(new GridColumn("ChangeInformation", Resources.HistoryPage_ChangeInformation_Caption, typeof(string), 300));
            // The change information column stretches to fill the remaining width.
            m_grid.ExtendLastColumn = true;
        }

        public void LoadData(IEnumerable<IHistoryModel> history)
        {
            // ToList enumerates the entries once, so the grid binds to a fixed list in the given
            // order; nothing is sorted here.
            m_grid.DataSource = history.ToList();
        }
    }
}
