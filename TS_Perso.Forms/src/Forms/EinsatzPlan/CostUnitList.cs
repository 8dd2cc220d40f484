/*
 * Shows cost units in a checkable two-column list and exchanges them as a map from unit to checked
 * state. Assigning the map rebuilds the rows and keeps each unit in its item's Tag. Reading the
 * map builds a fresh one from those Tags and the current checkboxes. Clicking a header sorts by
 * that column.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Framework.Forms;
#region Zusatz-Komponenten

using Jalbeno.DataClasses;

#endregion

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    public partial class CostUnitList : UserControl
    {
        public CostUnitList()
        {
            InitializeComponent();
            ValueList = new Dictionary<ts_DataCostUnit, bool>();
        }

        public Dictionary<ts_DataCostUnit, bool> ValueList
        {
            get
            {
                Dictionary<ts_DataCostUnit, bool> selectedItems = new Dictionary<ts_DataCostUnit, bool>();
                ts_DataCostUnit el;
                foreach (ListViewItem item in lvList.Items)
                {
                    el = (ts_DataCostUnit)item.Tag;
                    selectedItems.Add(el, item.Checked);
                }

                return selectedItems;
            }
            set
            {
                lvList.Items.Clear();
                // Dropping the sorter keeps new rows in the map's order until a header is clicked
                // again.
                lvList.ListViewItemSorter = null;

                ListViewItem tempItem;
                foreach (KeyValuePair<ts_DataCostUnit, bool> item in value)
                {
                    tempItem = lvList.Items.Add(item.Key.Number);
                    tempItem.Checked = item.Value;
                    tempItem.SubItems.Add(item.Key.Description);
                    // The getter reads the unit back from this Tag.
                    tempItem.Tag = item.Key;
                }

                ///Breite der Spalten anpassen 
                lvList.Columns[0].Width = -2;
                // Like the line above, width -2 auto-sizes the column to fit both its header and
                // its content.
                lvList.Columns[1].Width = -2;
            }
        }
        private void lvList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Setze den ListenItem-Sortierer auf einen neuen ListViewItemTextComparer. 
            lvList.ListViewItemSorter = new ListViewItemTextComparer(e.Column );
        }
    }
}
