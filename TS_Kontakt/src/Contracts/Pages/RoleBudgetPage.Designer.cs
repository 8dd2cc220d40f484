namespace Jalbeno.Kontakt.Contracts.Pages {
	partial class RoleBudgetPage {
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof (RoleBudgetPage) );
			this.grid = new CostsFlex();
			this.lblHeader = new System.Windows.Forms.Label();
			this.pnlGridContainer = new System.Windows.Forms.Panel();
			this.tsCosts = new System.Windows.Forms.ToolStrip();
			this.tsbtnAdd = new System.Windows.Forms.ToolStripButton();
			this.tsbtnRemove = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize) (this.grid)).BeginInit();
			this.pnlGridContainer.SuspendLayout();
			this.tsCosts.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AutoGenerateColumns = false;
			resources.ApplyResources( this.grid, "grid" );
			this.grid.Name = "grid";
			this.grid.Rows.Count = 0;
			this.grid.Rows.DefaultSize = 19;
			this.grid.Rows.Fixed = 0;
			// 
			// lblHeader
			// 
			resources.ApplyResources( this.lblHeader, "lblHeader" );
			this.lblHeader.Name = "lblHeader";
			// 
			// pnlGridContainer
			// 
			this.pnlGridContainer.Controls.Add( this.grid );
			this.pnlGridContainer.Controls.Add( this.tsCosts );
			resources.ApplyResources( this.pnlGridContainer, "pnlGridContainer" );
			this.pnlGridContainer.Name = "pnlGridContainer";
			// 
			// tsCosts
			// 
			this.tsCosts.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsCosts.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.tsbtnAdd,
				this.tsbtnRemove} );
			resources.ApplyResources( this.tsCosts, "tsCosts" );
			this.tsCosts.Name = "tsCosts";
			// 
			// tsbtnAdd
			// 
			this.tsbtnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources( this.tsbtnAdd, "tsbtnAdd" );
			this.tsbtnAdd.Name = "tsbtnAdd";
			this.tsbtnAdd.Click += new System.EventHandler( this.tsbtnAdd_Click );
			// 
			// tsbtnRemove
			// 
			this.tsbtnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources( this.tsbtnRemove, "tsbtnRemove" );
			this.tsbtnRemove.Name = "tsbtnRemove";
			this.tsbtnRemove.Click += new System.EventHandler( this.tsbtnRemove_Click );
			// 
			// RoleBudgetPage
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.lblHeader );
			this.Controls.Add( this.pnlGridContainer );
			this.Name = "RoleBudgetPage";
			((System.ComponentModel.ISupportInitialize) (this.grid)).EndInit();
			this.pnlGridContainer.ResumeLayout( false );
			this.pnlGridContainer.PerformLayout();
			this.tsCosts.ResumeLayout( false );
			this.tsCosts.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}
		#endregion

		private CostsFlex grid;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Panel pnlGridContainer;
		private System.Windows.Forms.ToolStrip tsCosts;
		private System.Windows.Forms.ToolStripButton tsbtnAdd;
		private System.Windows.Forms.ToolStripButton tsbtnRemove;
	}
}
