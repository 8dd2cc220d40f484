namespace Jalbeno.Kontakt.Forms.Controls
{
	partial class ctrlNotes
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlNotes));
			this.tsList = new System.Windows.Forms.ToolStrip();
			this.lblCaption = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnNew = new System.Windows.Forms.ToolStripSplitButton();
			this.btnOpen = new System.Windows.Forms.ToolStripButton();
			this.btnDelete = new System.Windows.Forms.ToolStripButton();
			this.cMnuNotiz = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmnuNotizOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cmnuNotizDel = new System.Windows.Forms.ToolStripMenuItem();
			this.nrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.grid = new Jalbeno.Core.Forms.ctrlDataClassGrid();
			this.tsList.SuspendLayout();
			this.cMnuNotiz.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// tsList
			// 
			this.tsList.AccessibleDescription = null;
			this.tsList.AccessibleName = null;
			resources.ApplyResources(this.tsList, "tsList");
			this.tsList.BackgroundImage = null;
			this.tsList.Font = null;
			this.tsList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCaption,
            this.toolStripSeparator1,
            this.btnNew,
            this.btnOpen,
            this.btnDelete});
			this.tsList.Name = "tsList";
			this.tsList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// lblCaption
			// 
			this.lblCaption.AccessibleDescription = null;
			this.lblCaption.AccessibleName = null;
			resources.ApplyResources(this.lblCaption, "lblCaption");
			this.lblCaption.BackgroundImage = null;
			this.lblCaption.Name = "lblCaption";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.AccessibleDescription = null;
			this.toolStripSeparator1.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// btnNew
			// 
			this.btnNew.AccessibleDescription = null;
			this.btnNew.AccessibleName = null;
			resources.ApplyResources(this.btnNew, "btnNew");
			this.btnNew.BackgroundImage = null;
			this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnNew.Name = "btnNew";
			this.btnNew.ButtonClick += new System.EventHandler(this.btnNew_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.AccessibleDescription = null;
			this.btnOpen.AccessibleName = null;
			resources.ApplyResources(this.btnOpen, "btnOpen");
			this.btnOpen.BackgroundImage = null;
			this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.AccessibleDescription = null;
			this.btnDelete.AccessibleName = null;
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.BackgroundImage = null;
			this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// cMnuNotiz
			// 
			this.cMnuNotiz.AccessibleDescription = null;
			this.cMnuNotiz.AccessibleName = null;
			resources.ApplyResources(this.cMnuNotiz, "cMnuNotiz");
			this.cMnuNotiz.BackgroundImage = null;
			this.cMnuNotiz.Font = null;
			this.cMnuNotiz.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuNotizOpen,
            this.toolStripSeparator2,
            this.cmnuNotizDel,
            this.nrToolStripMenuItem});
			this.cMnuNotiz.Name = "cMnuZuordnung";
			// 
			// cmnuNotizOpen
			// 
			this.cmnuNotizOpen.AccessibleDescription = null;
			this.cmnuNotizOpen.AccessibleName = null;
			resources.ApplyResources(this.cmnuNotizOpen, "cmnuNotizOpen");
			this.cmnuNotizOpen.BackgroundImage = null;
			this.cmnuNotizOpen.Name = "cmnuNotizOpen";
			this.cmnuNotizOpen.ShortcutKeyDisplayString = null;
			this.cmnuNotizOpen.Click += new System.EventHandler(this.cmnuNotizOpen_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.AccessibleDescription = null;
			this.toolStripSeparator2.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// cmnuNotizDel
			// 
			this.cmnuNotizDel.AccessibleDescription = null;
			this.cmnuNotizDel.AccessibleName = null;
			resources.ApplyResources(this.cmnuNotizDel, "cmnuNotizDel");
			this.cmnuNotizDel.BackgroundImage = null;
			this.cmnuNotizDel.Name = "cmnuNotizDel";
			this.cmnuNotizDel.ShortcutKeyDisplayString = null;
			this.cmnuNotizDel.Click += new System.EventHandler(this.cmnuNotizDel_Click);
			// 
			// nrToolStripMenuItem
			// 
			this.nrToolStripMenuItem.AccessibleDescription = null;
			this.nrToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.nrToolStripMenuItem, "nrToolStripMenuItem");
			this.nrToolStripMenuItem.BackgroundImage = null;
			this.nrToolStripMenuItem.Name = "nrToolStripMenuItem";
			this.nrToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.nrToolStripMenuItem.Click += new System.EventHandler(this.nrToolStripMenuItem_Click);
			// 
			// grid
			// 
			this.grid.AccessibleDescription = null;
			this.grid.AccessibleName = null;
			resources.ApplyResources(this.grid, "grid");
			this.grid.AllowDelete = true;
			this.grid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
			this.grid.BackgroundImage = null;
			this.grid.DeleteQuestion = null;
			this.grid.EnableCursor = false;
			this.grid.EnableDefaultCancelDialog = false;
			this.grid.EnableSmartSave = false;
			this.grid.Font = null;
			this.grid.IsMenuVisible = false;
			this.grid.Name = "grid";
			this.grid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.grid.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.grid_AddingNew);
			// 
			// ctrlNotes
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.grid);
			this.Controls.Add(this.tsList);
			this.Font = null;
			this.Name = "ctrlNotes";
			this.Load += new System.EventHandler(this.ctrlNotes_Load);
			this.tsList.ResumeLayout(false);
			this.tsList.PerformLayout();
			this.cMnuNotiz.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.ToolStrip tsList;
		private System.Windows.Forms.ToolStripLabel lblCaption;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton btnOpen;
		private System.Windows.Forms.ToolStripButton btnDelete;
		private Jalbeno.Core.Forms.ctrlDataClassGrid grid;
		private System.Windows.Forms.ContextMenuStrip cMnuNotiz;
		private System.Windows.Forms.ToolStripMenuItem cmnuNotizOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem cmnuNotizDel;
		private System.Windows.Forms.ToolStripMenuItem nrToolStripMenuItem;
		private System.Windows.Forms.ToolStripSplitButton btnNew;
	}
}
