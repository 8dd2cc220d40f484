namespace Jalbeno.Kontakt.Forms.Controls
{
    partial class ctrl_Absent
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrl_Absent));
            this.dg = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.SuspendLayout();
            // 
            // dg
            // 
            this.dg.AllowAddNew = true;
            this.dg.AllowDelete = true;
            this.dg.AllowFiltering = false;
            this.dg.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dg.AllowSorting = true;
            resources.ApplyResources(this.dg, "dg");
            this.dg.EnableCursor = false;
            this.dg.EnableDefaultCancelDialog = false;
            this.dg.EnableSmartSave = false;
            this.dg.ExtendColumnNumber = ((byte)(0));
            this.dg.HighLightRowAlways = false;
            this.dg.Name = "dg";
            this.dg.PrintOptions = null;
            this.dg.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.dg.ShowDataContextMenueInEmptyAre = false;
            this.dg.ShowPrintButton = false;
            this.dg.BeforeSelectedDataChange += new System.ComponentModel.CancelEventHandler(this.dg_BeforeSelectedDataChange);
            this.dg.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.dg_AddingNew);
            // 
            // ctrl_Absent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dg);
            this.Name = "ctrl_Absent";
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Jalbeno.Core.Forms.ctrlDataClassGrid dg;
    }
}
