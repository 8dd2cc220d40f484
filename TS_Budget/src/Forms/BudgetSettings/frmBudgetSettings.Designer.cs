namespace Jalbeno.Budget.Forms.BudgetSettings
{
    partial class frmBudgetSettings
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView treeView1;
        private Jalbeno.Framework.Forms.MultiColumnComboBox multiColumnComboBox;

        /// <summary> 
        /// Die erforderliche Designermethode - Inhalt dieser Methode mit dem 
        /// Code-Editor nicht ändern.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBudgetSettings));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.multiColumnComboBox = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.multiColumnComboBox);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // multiColumnComboBox
            // 
            this.multiColumnComboBox.AllowNull = true;
            this.multiColumnComboBox.AutoComplete = false;
            this.multiColumnComboBox.AutoDropdown = false;
            this.multiColumnComboBox.BackColorEven = System.Drawing.Color.White;
            this.multiColumnComboBox.BackColorOdd = System.Drawing.Color.White;
            this.multiColumnComboBox.ColumnWidthDefault = 75;
            this.multiColumnComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.multiColumnComboBox.ExtendLastColumn = false;
            this.multiColumnComboBox.FormattingEnabled = true;
            this.multiColumnComboBox.LinkedColumnIndex = 0;
            this.multiColumnComboBox.LinkedTextBox = null;
            resources.ApplyResources(this.multiColumnComboBox, "multiColumnComboBox");
            this.multiColumnComboBox.Name = "multiColumnComboBox";
            this.multiColumnComboBox.NoAutoCompleteEvent = false;
            this.multiColumnComboBox.SelectedIndexChanged += new System.EventHandler(this.multiColumnComboBox_SelectedIndexChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // frmBudgetSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "frmBudgetSettings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBudgetSettings_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
