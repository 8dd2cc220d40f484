namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    partial class frmTaskDetails
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaskDetails));
            this.lstPersons = new System.Windows.Forms.ListView();
            this.col = new System.Windows.Forms.ColumnHeader();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsbtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstPersons
            // 
            this.lstPersons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col});
            resources.ApplyResources(this.lstPersons, "lstPersons");
            this.lstPersons.MultiSelect = false;
            this.lstPersons.Name = "lstPersons";
            this.lstPersons.UseCompatibleStateImageBehavior = false;
            this.lstPersons.View = System.Windows.Forms.View.Details;
            // 
            // col
            // 
            resources.ApplyResources(this.col, "col");
            // 
            // tsMenu
            // 
            this.tsMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnDelete});
            resources.ApplyResources(this.tsMenu, "tsMenu");
            this.tsMenu.Name = "tsMenu";
            // 
            // tsbtnDelete
            // 
            this.tsbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnDelete, "tsbtnDelete");
            this.tsbtnDelete.Name = "tsbtnDelete";
            this.tsbtnDelete.Click += new System.EventHandler(this.tsbtnDelete_Click);
            // 
            // frmTaskDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstPersons);
            this.Controls.Add(this.tsMenu);
            this.Name = "frmTaskDetails";
            this.Load += new System.EventHandler(this.frmTaskDetails_Load);
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView lstPersons;
        private System.Windows.Forms.ToolStrip tsMenu;
        private System.Windows.Forms.ToolStripButton tsbtnDelete;
        private System.Windows.Forms.ColumnHeader col;
    }
}
