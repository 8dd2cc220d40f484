namespace Jalbeno.Perso.EinsatzPlan
{
    partial class tsCtrlSelectPersDepartment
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tsCtrlSelectPersDepartment));
            this.tsButtons = new System.Windows.Forms.ToolStrip();
            this.tsbList = new System.Windows.Forms.ToolStripButton();
            this.tsbTreeList = new System.Windows.Forms.ToolStripButton();
            this.tsbTreeWorkArea = new System.Windows.Forms.ToolStripButton();
            this.tsbContractType = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.chkOnlyCurrentMonth = new System.Windows.Forms.ToolStripButton();
            this.lstPersonen = new System.Windows.Forms.ListBox();
            this.ctrlContractTreeView1 = new Jalbeno.Core.Controls.Filter.ctrlContractTreeView();
            this.tsButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtons
            // 
            this.tsButtons.BackColor = System.Drawing.Color.Transparent;
            this.tsButtons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbList,
            this.tsbTreeList,
            this.tsbTreeWorkArea,
            this.btnRefresh,
            this.toolStripSeparator1,
            this.chkOnlyCurrentMonth,
            this.tsbContractType});
            resources.ApplyResources(this.tsButtons, "tsButtons");
            this.tsButtons.Name = "tsButtons";
            this.tsButtons.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tsbList
            // 
            this.tsbList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbList, "tsbList");
            this.tsbList.Name = "tsbList";
            this.tsbList.Click += new System.EventHandler(this.tsbList_Click);
            // 
            // tsbTreeList
            // 
            this.tsbTreeList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbTreeList, "tsbTreeList");
            this.tsbTreeList.Name = "tsbTreeList";
            this.tsbTreeList.Click += new System.EventHandler(this.tsbTreeList_Click);
            // 
            // tsbTreeWorkArea
            // 
            this.tsbTreeWorkArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbTreeWorkArea, "tsbTreeWorkArea");
            this.tsbTreeWorkArea.Name = "tsbTreeWorkArea";
            this.tsbTreeWorkArea.Click += new System.EventHandler(this.tsbTree_Click);
            // 
            // tsbContractType
            // 
            this.tsbContractType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbContractType, "tsbContractType");
            this.tsbContractType.Name = "tsbContractType";
            this.tsbContractType.Click += new System.EventHandler(this.tsbContractType_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // chkOnlyCurrentMonth
            // 
            this.chkOnlyCurrentMonth.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.chkOnlyCurrentMonth.CheckOnClick = true;
            this.chkOnlyCurrentMonth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.chkOnlyCurrentMonth, "chkOnlyCurrentMonth");
            this.chkOnlyCurrentMonth.Name = "chkOnlyCurrentMonth";
            this.chkOnlyCurrentMonth.Click += new System.EventHandler(this.chkOnlyCurrentMonth_Click);
            // 
            // lstPersonen
            // 
            resources.ApplyResources(this.lstPersonen, "lstPersonen");
            this.lstPersonen.FormattingEnabled = true;
            this.lstPersonen.Name = "lstPersonen";
            this.lstPersonen.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstPersonen.Sorted = true;
            this.lstPersonen.SelectedValueChanged += new System.EventHandler(this.lstPersonen_SelectedValueChanged);
            // 
            // ctrlContractTreeView1
            // 
            resources.ApplyResources(this.ctrlContractTreeView1, "ctrlContractTreeView1");
            this.ctrlContractTreeView1.Name = "ctrlContractTreeView1";
            this.ctrlContractTreeView1.NoChecketItemsAsEmptyList = false;
            this.ctrlContractTreeView1.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Multi;
            this.ctrlContractTreeView1.ShowBorder = true;
            this.ctrlContractTreeView1.TreeViewAfterSelect += new System.EventHandler(this.ctrlContractTreeView1_TreeViewAfterSelect);
            // 
            // tsCtrlSelectPersDepartment
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ctrlContractTreeView1);
            this.Controls.Add(this.lstPersonen);
            this.Controls.Add(this.tsButtons);
            this.Name = "tsCtrlSelectPersDepartment";
            this.tsButtons.ResumeLayout(false);
            this.tsButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();


        }

        #endregion

        private System.Windows.Forms.ToolStrip tsButtons;
        private System.Windows.Forms.ToolStripButton tsbList;
        private System.Windows.Forms.ToolStripButton tsbTreeWorkArea;
        private System.Windows.Forms.ListBox lstPersonen;
        private Jalbeno.Core.Controls.Filter.ctrlContractTreeView ctrlContractTreeView1;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripButton tsbTreeList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton chkOnlyCurrentMonth;
        private System.Windows.Forms.ToolStripButton tsbContractType;
    }
}
