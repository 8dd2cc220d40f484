/*
 * Borderless, topmost list picker that writes the chosen entry into a text box the caller
 * supplies.
 */
using System;
using System.Windows.Forms;

namespace Jalbeno.Kontakt.Forms
{
    public partial class frmAdressTool : Form
    {
        /// <summary>
        /// Must be set by the caller before OK runs with a selection.
        /// </summary>
        public TextBox Back
        {
            get { return back; }
            set { back = value; }
        }

        public frmAdressTool()
        {
            InitializeComponent();
        }

        private void lst_DoubleClick(object sender, EventArgs e)
        {
            OK();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            OK();
        }

        private void OK()
        {
            // With no selection the text box keeps its text; either way the form closes, and after
            // a copy the caret sits at the end of the text.
            if (lst.SelectedItem != null)
            {
                back.Text = lst.SelectedItem.ToString();
                back.SelectionStart = back.Text.Length;
            }
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
