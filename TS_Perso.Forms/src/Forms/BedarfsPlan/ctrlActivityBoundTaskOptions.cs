/*
 * User control holding one multi-column combo box that allows an empty choice; InitializeComponent
 * builds it and applies its layout and text from the control's localized resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    public class ctrlActivityBoundTaskOptions : UserControl
    {
        private IContainer components;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboActivity;

        public ctrlActivityBoundTaskOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the component container; the base call then
            // disposes child controls such as the combo box.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctrlActivityBoundTaskOptions));
            this.cboActivity = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.SuspendLayout();
            // 
            // cboActivity
            // 
            this.cboActivity.AllowNull = true;
            this.cboActivity.AutoComplete = false;
            this.cboActivity.AutoDropdown = false;
            this.cboActivity.BackColorEven = Color.White;
            this.cboActivity.BackColorOdd = Color.White;
            this.cboActivity.ColumnWidthDefault = 75;
            this.cboActivity.DrawMode = DrawMode.OwnerDrawVariable;
            this.cboActivity.ExtendLastColumn = false;
            this.cboActivity.FormattingEnabled = true;
            this.cboActivity.LinkedColumnIndex = 0;
            this.cboActivity.LinkedTextBox = null;
            resources.ApplyResources(this.cboActivity, "cboActivity");
            this.cboActivity.Name = "cboActivity";
            this.cboActivity.NoAutoCompleteEvent = false;
            // 
            // ctrlActivityBoundTaskOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cboActivity);
            this.Name = "ctrlActivityBoundTaskOptions";
            this.ResumeLayout(false);
        }
    }
}
