namespace Jalbeno.Kontakt.Forms
{
    partial class ctrlAddressfilter
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.SplitContainer splitFilter;
        private System.Windows.Forms.TreeView tvFilter;
        private System.Windows.Forms.ListBox lstContacts;
        private System.Windows.Forms.Timer timerSearch;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.splitFilter = new System.Windows.Forms.SplitContainer();
            this.tvFilter = new System.Windows.Forms.TreeView();
            this.lstContacts = new System.Windows.Forms.ListBox();
            this.timerSearch = new System.Windows.Forms.Timer(this.components);
            this.splitFilter.Panel1.SuspendLayout();
            this.splitFilter.Panel2.SuspendLayout();
            this.splitFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // splitFilter
            // 
            this.splitFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitFilter.Name = "splitFilter";
            this.splitFilter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitFilter.Panel1.Controls.Add(this.tvFilter);
            this.splitFilter.Panel2.Controls.Add(this.lstContacts);
            this.splitFilter.Size = new System.Drawing.Size(220, 479);
            this.splitFilter.SplitterDistance = 160;
            this.splitFilter.TabIndex = 1;
            // 
            // tvFilter
            // 
            this.tvFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFilter.HideSelection = false;
            this.tvFilter.Name = "tvFilter";
            this.tvFilter.TabIndex = 0;
            this.tvFilter.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFilter_AfterSelect);
            // 
            // lstContacts
            // 
            this.lstContacts.DisplayMember = "Suchname";
            this.lstContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstContacts.IntegralHeight = false;
            this.lstContacts.Name = "lstContacts";
            this.lstContacts.TabIndex = 0;
            this.lstContacts.SelectedIndexChanged += new System.EventHandler(this.lstContacts_SelectedIndexChanged);
            // 
            // timerSearch
            // 
            this.timerSearch.Interval = 400;
            this.timerSearch.Tick += new System.EventHandler(this.timerSearch_Tick);
            // 
            // ctrlAddressfilter
            // 
            this.Controls.Add(this.splitFilter);
            this.Controls.Add(this.txtSearch);
            this.Name = "ctrlAddressfilter";
            this.Size = new System.Drawing.Size(220, 500);
            this.splitFilter.Panel1.ResumeLayout(false);
            this.splitFilter.Panel2.ResumeLayout(false);
            this.splitFilter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
