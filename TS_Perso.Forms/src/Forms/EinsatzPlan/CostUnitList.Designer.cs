namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    partial class CostUnitList
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lvList;
        private System.Windows.Forms.ColumnHeader Nummer;
        private System.Windows.Forms.ColumnHeader Bezeichnung;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostUnitList));
            this.lvList = new System.Windows.Forms.ListView();
            this.Nummer = new System.Windows.Forms.ColumnHeader();
            this.Bezeichnung = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvList
            // 
            this.lvList.CheckBoxes = true;
            this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Nummer,
            this.Bezeichnung});
            resources.ApplyResources(this.lvList, "lvList");
            this.lvList.FullRowSelect = true;
            this.lvList.MultiSelect = false;
            this.lvList.Name = "lvList";
            this.lvList.ShowGroups = false;
            this.lvList.UseCompatibleStateImageBehavior = false;
            this.lvList.View = System.Windows.Forms.View.Details;
            this.lvList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvList_ColumnClick);
            // 
            // Nummer
            // 
            resources.ApplyResources(this.Nummer, "Nummer");
            // 
            // Bezeichnung
            // 
            resources.ApplyResources(this.Bezeichnung, "Bezeichnung");
            // 
            // CostUnitList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvList);
            this.Name = "CostUnitList";
            this.ResumeLayout(false);
        }
    }
}
