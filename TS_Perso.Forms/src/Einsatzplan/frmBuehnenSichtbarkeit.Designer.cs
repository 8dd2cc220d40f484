namespace Jalbeno.Perso.EinsatzPlan {
	using System;
	using System.Windows.Forms;

	partial class frmBuehnenSichtbarkeit {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuehnenSichtbarkeit));
			this.btnOk = new System.Windows.Forms.Button();
			this.btnAbbrechen = new System.Windows.Forms.Button();
			this.fgData = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.bsData = new System.Windows.Forms.BindingSource(this.components);
			this.chkGroupGuestPerformanceStages = new System.Windows.Forms.CheckBox();
			this.TreeViewGenre = new Jalbeno.Core.Controls.Filter.ctrlGenreTreeView();
			this.TreeViewActivityCategories = new Jalbeno.Core.Controls.Filter.ctrlActivityCategoriesTreeView();
			this.opTreeSelection = new System.Windows.Forms.RadioButton();
			this.opLayerSelection = new System.Windows.Forms.RadioButton();
			this.cboLayer = new DevExpress.XtraEditors.LookUpEdit();
			this.lblStages = new System.Windows.Forms.Label();
			this.lblGenre = new System.Windows.Forms.Label();
			this.lblActivityCategory = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.fgData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboLayer.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.OnButtonOkClick);
			// 
			// btnAbbrechen
			// 
			resources.ApplyResources(this.btnAbbrechen, "btnAbbrechen");
			this.btnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAbbrechen.Name = "btnAbbrechen";
			this.btnAbbrechen.UseVisualStyleBackColor = true;
			this.btnAbbrechen.Click += new System.EventHandler(this.OnButtonAbbrechenClick);
			// 
			// fgData
			// 
			this.fgData.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			resources.ApplyResources(this.fgData, "fgData");
			this.fgData.AutoGenerateColumns = false;
			this.fgData.DataSource = this.bsData;
			this.fgData.EditOptions = C1.Win.C1FlexGrid.EditFlags.MultiCheck;
			this.fgData.Name = "fgData";
			this.fgData.Rows.Count = 1;
			this.fgData.Rows.DefaultSize = 17;
			this.fgData.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.CellRange;
			this.fgData.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgData_AfterEdit);
			// 
			// chkGroupGuestPerformanceStages
			// 
			resources.ApplyResources(this.chkGroupGuestPerformanceStages, "chkGroupGuestPerformanceStages");
			this.chkGroupGuestPerformanceStages.Name = "chkGroupGuestPerformanceStages";
			this.chkGroupGuestPerformanceStages.UseVisualStyleBackColor = true;
			// 
			// TreeViewGenre
			// 
			resources.ApplyResources(this.TreeViewGenre, "TreeViewGenre");
			this.TreeViewGenre.Name = "TreeViewGenre";
			this.TreeViewGenre.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.MultiSelect;
			this.TreeViewGenre.ShowBorder = true;
			// 
			// TreeViewActivityCategories
			// 
			resources.ApplyResources(this.TreeViewActivityCategories, "TreeViewActivityCategories");
			this.TreeViewActivityCategories.Name = "TreeViewActivityCategories";
			this.TreeViewActivityCategories.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.MultiSelect;
			this.TreeViewActivityCategories.ShowBorder = true;
			// 
			// opTreeSelection
			// 
			resources.ApplyResources(this.opTreeSelection, "opTreeSelection");
			this.opTreeSelection.Name = "opTreeSelection";
			this.opTreeSelection.TabStop = true;
			this.opTreeSelection.UseVisualStyleBackColor = true;
			this.opTreeSelection.CheckedChanged += new System.EventHandler(this.opTreeSelection_CheckedChanged);
			// 
			// opLayerSelection
			// 
			resources.ApplyResources(this.opLayerSelection, "opLayerSelection");
			this.opLayerSelection.Name = "opLayerSelection";
			this.opLayerSelection.TabStop = true;
			this.opLayerSelection.UseVisualStyleBackColor = true;
			this.opLayerSelection.CheckedChanged += new System.EventHandler(this.opLayerSelection_CheckedChanged);
			// 
			// cboLayer
			// 
			resources.ApplyResources(this.cboLayer, "cboLayer");
			this.cboLayer.Name = "cboLayer";
			this.cboLayer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboLayer.Properties.Buttons"))))});
			// 
			// lblStages
			// 
			resources.ApplyResources(this.lblStages, "lblStages");
			this.lblStages.Name = "lblStages";
			// 
			// lblGenre
			// 
			resources.ApplyResources(this.lblGenre, "lblGenre");
			this.lblGenre.Name = "lblGenre";
			// 
			// lblActivityCategory
			// 
			resources.ApplyResources(this.lblActivityCategory, "lblActivityCategory");
			this.lblActivityCategory.Name = "lblActivityCategory";
			// 
			// frmBuehnenSichtbarkeit
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAbbrechen;
			this.Controls.Add(this.lblActivityCategory);
			this.Controls.Add(this.lblGenre);
			this.Controls.Add(this.lblStages);
			this.Controls.Add(this.cboLayer);
			this.Controls.Add(this.opLayerSelection);
			this.Controls.Add(this.opTreeSelection);
			this.Controls.Add(this.TreeViewActivityCategories);
			this.Controls.Add(this.TreeViewGenre);
			this.Controls.Add(this.chkGroupGuestPerformanceStages);
			this.Controls.Add(this.fgData);
			this.Controls.Add(this.btnAbbrechen);
			this.Controls.Add(this.btnOk);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBuehnenSichtbarkeit";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Load += new System.EventHandler(this.OnFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.fgData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboLayer.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Button btnOk;
		private Button btnAbbrechen;
		private C1.Win.C1FlexGrid.C1FlexGrid fgData;
		private BindingSource bsData;
		private CheckBox chkGroupGuestPerformanceStages;
		private Jalbeno.Core.Controls.Filter.ctrlGenreTreeView TreeViewGenre;
		private Jalbeno.Core.Controls.Filter.ctrlActivityCategoriesTreeView TreeViewActivityCategories;
		private RadioButton opTreeSelection;
		private RadioButton opLayerSelection;
		private DevExpress.XtraEditors.LookUpEdit cboLayer;
		private Label lblStages;
		private Label lblGenre;
		private Label lblActivityCategory;
	}

}
