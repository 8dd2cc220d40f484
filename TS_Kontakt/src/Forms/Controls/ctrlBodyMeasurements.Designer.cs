namespace Jalbeno.Kontakt.Forms.Controls
{
    partial class ctrlBodyMeasurements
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlBodyMeasurements));
            this.fgData = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ctxHeaderMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAddBodyMeasurement = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteBodyMeasurement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsList = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPrint = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmiPrintMeasureLetter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintMeasureList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiDisplayNoteInOwnColumn = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).BeginInit();
            this.ctxHeaderMenu.SuspendLayout();
            this.tsList.SuspendLayout();
            this.SuspendLayout();
            // 
            // fgData
            // 
            resources.ApplyResources(this.fgData, "fgData");
            this.fgData.Name = "fgData";
            this.fgData.Rows.Count = 0;
            this.fgData.Rows.DefaultSize = 17;
            this.fgData.Rows.Fixed = 0;
            this.fgData.BeforeMouseDown += new C1.Win.C1FlexGrid.BeforeMouseDownEventHandler(this.fgData_BeforeMouseDown);
            this.fgData.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgData_AfterEdit);
            // 
            // ctxHeaderMenu
            // 
            this.ctxHeaderMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddBodyMeasurement,
            this.miDeleteBodyMeasurement});
            this.ctxHeaderMenu.Name = "ctxHeaderMenu";
            resources.ApplyResources(this.ctxHeaderMenu, "ctxHeaderMenu");
            this.ctxHeaderMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxHeaderMenu_Opening);
            // 
            // miAddBodyMeasurement
            // 
            this.miAddBodyMeasurement.Name = "miAddBodyMeasurement";
            resources.ApplyResources(this.miAddBodyMeasurement, "miAddBodyMeasurement");
            this.miAddBodyMeasurement.Click += new System.EventHandler(this.miAddBodyMeasurement_Click);
            // 
            // miDeleteBodyMeasurement
            // 
            this.miDeleteBodyMeasurement.Name = "miDeleteBodyMeasurement";
            resources.ApplyResources(this.miDeleteBodyMeasurement, "miDeleteBodyMeasurement");
            this.miDeleteBodyMeasurement.Click += new System.EventHandler(this.miDeleteBodyMeasurement_Click);
            // 
            // tsList
            // 
            this.tsList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnDelete,
            this.tsbtnPrint,
            this.toolStripSplitButton1});
            resources.ApplyResources(this.tsList, "tsList");
            this.tsList.Name = "tsList";
            this.tsList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // tsbtnPrint
            // 
            this.tsbtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPrintMeasureLetter,
            this.tsmiPrintMeasureList});
            resources.ApplyResources(this.tsbtnPrint, "tsbtnPrint");
            this.tsbtnPrint.Name = "tsbtnPrint";
            this.tsbtnPrint.ButtonClick += new System.EventHandler(this.tsbtnPrint_Click);
            // 
            // tsmiPrintMeasureLetter
            // 
            this.tsmiPrintMeasureLetter.Name = "tsmiPrintMeasureLetter";
            resources.ApplyResources(this.tsmiPrintMeasureLetter, "tsmiPrintMeasureLetter");
            this.tsmiPrintMeasureLetter.Click += new System.EventHandler(this.tsbtnPrint_Click);
            // 
            // tsmiPrintMeasureList
            // 
            this.tsmiPrintMeasureList.Name = "tsmiPrintMeasureList";
            resources.ApplyResources(this.tsmiPrintMeasureList, "tsmiPrintMeasureList");
            this.tsmiPrintMeasureList.Click += new System.EventHandler(this.tsmiPrintMeasureList_Click);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDisplayNoteInOwnColumn});
            resources.ApplyResources(this.toolStripSplitButton1, "toolStripSplitButton1");
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            // 
            // tsmiDisplayNoteInOwnColumn
            // 
            this.tsmiDisplayNoteInOwnColumn.CheckOnClick = true;
            this.tsmiDisplayNoteInOwnColumn.Name = "tsmiDisplayNoteInOwnColumn";
            resources.ApplyResources(this.tsmiDisplayNoteInOwnColumn, "tsmiDisplayNoteInOwnColumn");
            this.tsmiDisplayNoteInOwnColumn.Click += new System.EventHandler(this.tsmiDisplayNoteInOwnColumn_Click);
            // 
            // ctrlBodyMeasurements
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fgData);
            this.Controls.Add(this.tsList);
            this.Name = "ctrlBodyMeasurements";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ctrlBodyMeasurements_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).EndInit();
            this.ctxHeaderMenu.ResumeLayout(false);
            this.tsList.ResumeLayout(false);
            this.tsList.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private C1.Win.C1FlexGrid.C1FlexGrid fgData;
        private System.Windows.Forms.ContextMenuStrip ctxHeaderMenu;
        private System.Windows.Forms.ToolStripMenuItem miAddBodyMeasurement;
        private System.Windows.Forms.ToolStripMenuItem miDeleteBodyMeasurement;
        private System.Windows.Forms.ToolStrip tsList;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSplitButton tsbtnPrint;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrintMeasureLetter;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrintMeasureList;
        private System.Windows.Forms.ToolStripDropDownButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem tsmiDisplayNoteInOwnColumn;
    }
}
