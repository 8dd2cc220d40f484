namespace Jalbeno.Kontakt.Forms.Controls
{
	partial class ctrl_PersZusatzDaten
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip tipBeschreibung;
		private System.Windows.Forms.ContextMenuStrip cMnuZusatzdaten;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem cmnuZusatzDel;
		private Jalbeno.Core.Forms.ctrlDataClassGrid ctrlDataClassGrid;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrl_PersZusatzDaten));
			this.cMnuZusatzdaten = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cmnuZusatzDel = new System.Windows.Forms.ToolStripMenuItem();
			this.tipBeschreibung = new System.Windows.Forms.ToolTip(this.components);
			this.ctrlDataClassGrid = new Jalbeno.Core.Forms.ctrlDataClassGrid();
			this.cMnuZusatzdaten.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// cMnuZusatzdaten
			// 
			this.cMnuZusatzdaten.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSeparator2,
			this.cmnuZusatzDel});
			this.cMnuZusatzdaten.Name = "cMnuZuordnung";
			resources.ApplyResources(this.cMnuZusatzdaten, "cMnuZusatzdaten");
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// cmnuZusatzDel
			// 
			this.cmnuZusatzDel.Name = "cmnuZusatzDel";
			resources.ApplyResources(this.cmnuZusatzDel, "cmnuZusatzDel");
			this.cmnuZusatzDel.Click += new System.EventHandler(this.cmnuZusatzDel_Click);
			// 
			// tipBeschreibung
			// 
			this.tipBeschreibung.IsBalloon = true;
			this.tipBeschreibung.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			// 
			// ctrlDataClassGrid
			// 
			this.ctrlDataClassGrid.AllowDelete = true;
			this.ctrlDataClassGrid.AllowFiltering = false;
			this.ctrlDataClassGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
			this.ctrlDataClassGrid.AllowSorting = true;
			resources.ApplyResources(this.ctrlDataClassGrid, "ctrlDataClassGrid");
			this.ctrlDataClassGrid.EnableCursor = false;
			this.ctrlDataClassGrid.EnableDefaultCancelDialog = false;
			this.ctrlDataClassGrid.EnableSmartSave = false;
			this.ctrlDataClassGrid.HighLightRowAlways = false;
			this.ctrlDataClassGrid.IsMenuVisible = false;
			this.ctrlDataClassGrid.Name = "ctrlDataClassGrid";
			this.ctrlDataClassGrid.PrintOptions = null;
			this.ctrlDataClassGrid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.ctrlDataClassGrid.ShowDataContextMenueInEmptyAre = false;
			this.ctrlDataClassGrid.ShowPrintButton = false;
			this.ctrlDataClassGrid.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.ctrlDataClassGrid_AddingNew);
			// 
			// ctrl_PersZusatzDaten
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ctrlDataClassGrid);
			this.Name = "ctrl_PersZusatzDaten";
			this.cMnuZusatzdaten.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGrid)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
