/*
 * Lets the user choose which search-grid columns are shown, prints the grid, fills a default into
 * new rows of the additional-info grid, and releases components. It also builds mailing receivers
 * from personal records. Column visibility is edited through a two-list dialog and applied only
 * after it is confirmed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Mailing;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Framework.Infragistics.Forms;
using Jalbeno.Contract.Forms;
using Jalbeno.Dispo.Forms;
using Jalbeno.Contract;
using Jalbeno.Core.Forms.Regions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using PopupMenu = DevExpress.XtraBars.PopupMenu;
    
namespace Jalbeno.Kontakt.Forms
{
	public partial class frmPersSuche : ViewBase
	{
        [NotNull]
        private static IList<IMailingReceiver> GetMailingReceiversDistinct(IEnumerable<DataClasses.Personal.ts_DataPersonal> dataSource)
        {
            // Produces one receiver per input record, in input order; repeated records give
            // repeated receivers.
            return dataSource.Select(p => p.GetMailingReceiver()).ToList();
        }
		#region Ausgabefelder

		private void ausgabefelderToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            var allTargetList = new List<IGridColumn>(dg.Columns.Count);
            allTargetList.AddRange(dg.Columns.Where(n => n.Visible));

            // The left list holds the currently hidden columns and the right list the visible
            // ones, both shown by caption.
            var ausgabefelder = new frmDoubleListSettings<IGridColumn>(
                dg.Columns.Where(n => n.Visible == false),
		        n => n.Caption,
                dg.Columns.Where(n => n.Visible),
	            n => n.Caption, 
                false)
			{
                Caption = Resources.frmPersSuche_ColumnSelectionDialogCaption, 
                Text = Resources.frmPersSuche_ColumnSelectionDialogCaption, 
                Description = Resources.frmPersSuche_ColumnSelectionDialogDescription, 
                HideSortButtions = true
			};

			// Cancelling the dialog leaves every column's visibility unchanged.
			if (ausgabefelder.ShowDialog() == DialogResult.OK)
			{
                // Each column is shown exactly when the user left it in the target list, so
                // columns moved out of it become hidden.
                foreach (var c in dg.Columns)
				    c.Visible = ausgabefelder.TargetList.Contains(c);
			}
		}
		#endregion

		#region Print/Export
		private void tsmiGridPrint_Click(object sender, System.EventArgs e)
		{
            // The document description and file name are passed as empty strings.
            dg.Print(new GridPrintOptions
            {
                DialogCaption = Resources.frmPersSuche_GridPrint_DialogCaption, 
                DialogDescription = Resources.frmPersSuche_GridPrint_DialogDescription, 
                DocumentCaption = Resources.frmPersSuche_GridPrint_DocumentCaption, 
                DocumentDescription = string.Empty, 
                FileName = string.Empty
            });
		}
		#endregion

		#region Zusatzinfo

		private void grid_ZusatzinfoSuche_DefaultValuesNeeded(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
		{
			// A new row gets "AUTO" in its third cell (index 2), so the grid needs at least three
			// columns.
			e.Row.Cells[2].Value = "AUTO";
		}
		#endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose; the base class disposal
            // runs in every case.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
