/*
 * Shows a modal dialog listing the given strings and returns the one the user picks. Show runs the
 * form and reads the selection only if the dialog closed with OK, by the button or a double-click;
 * otherwise it returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalbeno.Kontakt.Contracts
{
    public class frmSelectNote : Form
    {
        private IContainer components;
        private Button btnOk;
        private ListBox lstNotes;

        /// <summary>
        /// Private, so instances come only from Show.
        /// </summary>
        private frmSelectNote(IList<string> notes)
        {
            InitializeComponent();

            lstNotes.DataSource = notes;
        }

        /// <summary>
        /// Gives null when no item is selected.
        /// </summary>
        private string SelectedNote => (string)lstNotes.SelectedItem;

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void lstNotes_DoubleClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        public static string Show(IList<string> notes)
        {
            using (var form = new frmSelectNote(notes))
            {
                var result = form.ShowDialog();
                // Read before the using block disposes the form.
                return result == DialogResult.OK ? form.SelectedNote : null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmSelectNote));
            btnOk = new Button();
            lstNotes = new ListBox();
            SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // lstNotes
            // 
            resources.ApplyResources(lstNotes, "lstNotes");
            lstNotes.FormattingEnabled = true;
            lstNotes.Name = "lstNotes";
            lstNotes.DoubleClick += new EventHandler(lstNotes_DoubleClick);
            // 
            // frmSelectNote
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lstNotes);
            Controls.Add(btnOk);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSelectNote";
            ResumeLayout(false);
        }
    }
}
