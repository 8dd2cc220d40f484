/*
 * Lets the user pick one person from a given list, shown read-only in a one-column grid of full
 * names. After the dialog closes with OK, the caller reads SelectedData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Forms
{
    public partial class PersonPickerDialog : Form
    {
        public PersonPickerDialog(IEnumerable<ts_DataPersonal> contacts)
        {
            this.InitializeComponent();
            this.dcg.Columns.Add(new GridColumn("Fullname", "", typeof(string)));
            // The sequence is copied into a list once, so later additions to or removals from the
            // source do not reach the grid.
            this.dcg.DataSource = contacts.ToList();
            this.dcg.AllowEditing = false;
        }

        public ts_DataPersonal SelectedData
        {
            // Null when the grid's selection is not a ts_DataPersonal.
            get { return this.dcg.SelectedData as ts_DataPersonal; }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
