namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    partial class CountDownTasksControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CountDownTasksControl));
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dcgCountDownTasks = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.ctxJobActions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopyJob = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPasteJob = new System.Windows.Forms.ToolStripMenuItem();
            this.fgData = new Jalbeno.Framework.Forms.FlexGridEx(this.components);
            this.dcgEmployees = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.fgEmployeesData = new Jalbeno.Framework.Forms.FlexGridEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dcgCountDownTasks)).BeginInit();
            this.dcgCountDownTasks.SuspendLayout();
            this.ctxJobActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcgEmployees)).BeginInit();
            this.dcgEmployees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgEmployeesData)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dcgCountDownTasks);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.dcgEmployees);
            // 
            // dcgCountDownTasks
            // 
            this.dcgCountDownTasks.AllowDelete = true;
            this.dcgCountDownTasks.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dcgCountDownTasks.Controls.Add(this.fgData);
            resources.ApplyResources(this.dcgCountDownTasks, "dcgCountDownTasks");
            this.dcgCountDownTasks.EnableCursor = false;
            this.dcgCountDownTasks.EnableDefaultCancelDialog = false;
            this.dcgCountDownTasks.EnableSmartSave = false;
            this.dcgCountDownTasks.IsMenuVisible = false;
            this.dcgCountDownTasks.Name = "dcgCountDownTasks";
            this.dcgCountDownTasks.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.dcgCountDownTasks.BeforeSelectedDataDelete += new System.ComponentModel.CancelEventHandler(this.dcgCountDownTasks_BeforeSelectedDataDelete);
            this.dcgCountDownTasks.SelectedDataDeleted += new System.EventHandler(this.dcgCountDownTasks_SelectedDataDeleted);
            this.dcgCountDownTasks.SelectedDataChanged += new System.EventHandler(this.dcgCountDownTasks_SelectedDataChanged);
            this.dcgCountDownTasks.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.dcgCountDownTasks_AddingNew);
            this.dcgCountDownTasks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dcgCountDowntasks_KeyDown);
            // 
            // ctxJobActions
            // 
            this.ctxJobActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopyJob,
            this.tsmiPasteJob});
            this.ctxJobActions.Name = "ctxJobActions";
            resources.ApplyResources(this.ctxJobActions, "ctxJobActions");
            this.ctxJobActions.Opening += new System.ComponentModel.CancelEventHandler(this.ctxJobActions_Opening);
            // 
            // tsmiCopyJob
            // 
            this.tsmiCopyJob.Name = "tsmiCopyJob";
            resources.ApplyResources(this.tsmiCopyJob, "tsmiCopyJob");
            this.tsmiCopyJob.Click += new System.EventHandler(this.tsmiCopyJob_Click);
            // 
            // tsmiPasteJob
            // 
            this.tsmiPasteJob.Name = "tsmiPasteJob";
            resources.ApplyResources(this.tsmiPasteJob, "tsmiPasteJob");
            this.tsmiPasteJob.Click += new System.EventHandler(this.tsmiPasteJob_Click);
            // 
            // fgData
            // 
            this.fgData.AllowDelete = true;
            this.fgData.AutoGenerateColumns = false;
            resources.ApplyResources(this.fgData, "fgData");
            this.fgData.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fgData.ExtendLastCol = true;
            this.fgData.Name = "fgData";
            this.fgData.ParentGrid = null;
            this.fgData.Rows.Count = 1;
            this.fgData.Rows.DefaultSize = 20;
            this.fgData.ShowCursor = true;
            this.fgData.ShowErrors = true;
            this.fgData.StyleInfo = resources.GetString("fgData.StyleInfo");
            // 
            // dcgEmployees
            // 
            this.dcgEmployees.AllowDelete = true;
            this.dcgEmployees.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dcgEmployees.Controls.Add(this.fgEmployeesData);
            resources.ApplyResources(this.dcgEmployees, "dcgEmployees");
            this.dcgEmployees.EnableCursor = false;
            this.dcgEmployees.EnableDefaultCancelDialog = false;
            this.dcgEmployees.EnableSmartSave = false;
            this.dcgEmployees.IsMenuVisible = false;
            this.dcgEmployees.Name = "dcgEmployees";
            this.dcgEmployees.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.dcgEmployees.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.dcgEmployees_AddingNew);
            // 
            // fgEmployeesData
            // 
            this.fgEmployeesData.AllowDelete = true;
            this.fgEmployeesData.AutoGenerateColumns = false;
            resources.ApplyResources(this.fgEmployeesData, "object_c9cc799b_1e9a_49ee_8ee0_cdb2985e39db");
            this.fgEmployeesData.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fgEmployeesData.ExtendLastCol = true;
            this.fgEmployeesData.Name = "object_c9cc799b_1e9a_49ee_8ee0_cdb2985e39db";
            this.fgEmployeesData.ParentGrid = null;
            this.fgEmployeesData.Rows.Count = 1;
            this.fgEmployeesData.Rows.DefaultSize = 20;
            this.fgEmployeesData.ShowCursor = true;
            this.fgEmployeesData.ShowErrors = true;
            this.fgEmployeesData.StyleInfo = resources.GetString("object_c9cc799b_1e9a_49ee_8ee0_cdb2985e39db.StyleInfo");
            // 
            // CountDownTasksControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Name = "CountDownTasksControl";
            this.Load += new System.EventHandler(this.CountDownTasksControl_Load);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dcgCountDownTasks)).EndInit();
            this.dcgCountDownTasks.ResumeLayout(false);
            this.dcgCountDownTasks.PerformLayout();
            this.ctxJobActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcgEmployees)).EndInit();
            this.dcgEmployees.ResumeLayout(false);
            this.dcgEmployees.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgEmployeesData)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer2;
        private Jalbeno.Core.Forms.ctrlDataClassGrid dcgCountDownTasks;
        private Jalbeno.Framework.Forms.FlexGridEx fgData;
        private Jalbeno.Core.Forms.ctrlDataClassGrid dcgEmployees;
        private Jalbeno.Framework.Forms.FlexGridEx fgEmployeesData;
        private System.Windows.Forms.ContextMenuStrip ctxJobActions;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyJob;
        private System.Windows.Forms.ToolStripMenuItem tsmiPasteJob;
    }
}
