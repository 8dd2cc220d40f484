/*
 * A modal marquee progress dialog used through static members: ShowDialog creates an instance,
 * keeps it in m_frm and blocks until CloseDialog or the Cancel button closes it.
 */
using System;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.ProgressDialogs
{
	public partial class SimpleProgressDialog : Form
	{
        /// <summary>
        /// Only the most recently shown dialog is kept; CloseDialog does nothing before the first
        /// ShowDialog.
        /// </summary>
        static SimpleProgressDialog m_frm;

		public SimpleProgressDialog()
		{
			InitializeComponent();
		}

        public static DialogResult ShowDialog(string text, string description)
        {
            m_frm = new SimpleProgressDialog
                        {
                            Text = text,
                            lblDescription = { Text = description }
                        };
            m_frm.ShowDialog();
            // OK when closed through CloseDialog, Cancel when closed by the button.
            return m_frm.DialogResult;
        }

        public static void CloseDialog()
        {
            if (m_frm == null)
                return;
            m_frm.DialogResult = DialogResult.OK;
            m_frm.Close();
        }

        private void SimpleProgressDialog_Load(object sender, EventArgs e)
        {
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

	}
}
