namespace Jalbeno.Order.Forms
{
	partial class PositionSumGrid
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PositionSumGrid));
			this.fgCalculation = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.lblConditionsOfPayment = new System.Windows.Forms.LinkLabel();
			this.txtConditionsOfPayment = new System.Windows.Forms.TextBox();
			this.btnShowEmptySumRows = new System.Windows.Forms.Button();
			this.ctxConditionsOfPayment = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.bs = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.fgCalculation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			this.SuspendLayout();
			// 
			// fgCalculation
			// 
			this.fgCalculation.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.fgCalculation.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
			this.fgCalculation.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			resources.ApplyResources(this.fgCalculation, "fgCalculation");
			this.fgCalculation.AutoGenerateColumns = false;
			this.fgCalculation.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
			this.fgCalculation.ExtendLastCol = true;
			this.fgCalculation.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
			this.fgCalculation.Name = "fgCalculation";
			this.fgCalculation.Rows.Count = 6;
			this.fgCalculation.Rows.DefaultSize = 19;
			this.fgCalculation.Rows.Fixed = 0;
			this.fgCalculation.StyleInfo = resources.GetString("fgCalculation.StyleInfo");
			this.fgCalculation.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgCalculation_BeforeEdit);
			this.fgCalculation.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgCalculation_AfterEdit);
			// 
			// lblConditionsOfPayment
			// 
			resources.ApplyResources(this.lblConditionsOfPayment, "lblConditionsOfPayment");
			this.lblConditionsOfPayment.Name = "lblConditionsOfPayment";
			this.lblConditionsOfPayment.TabStop = true;
			this.lblConditionsOfPayment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblConditionsOfPayment_LinkClicked);
			// 
			// txtConditionsOfPayment
			// 
			resources.ApplyResources(this.txtConditionsOfPayment, "txtConditionsOfPayment");
			this.txtConditionsOfPayment.Name = "txtConditionsOfPayment";
			// 
			// btnShowEmptySumRows
			// 
			resources.ApplyResources(this.btnShowEmptySumRows, "btnShowEmptySumRows");
			this.btnShowEmptySumRows.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnShowEmptySumRows.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 224, 192);
			this.btnShowEmptySumRows.Name = "btnShowEmptySumRows";
			this.btnShowEmptySumRows.UseVisualStyleBackColor = true;
			this.btnShowEmptySumRows.Click += new System.EventHandler(this.btnShowEmptySumRows_Click);
			// 
			// ctxConditionsOfPayment
			// 
			this.ctxConditionsOfPayment.Name = "ctxDeliveryAddress";
			resources.ApplyResources(this.ctxConditionsOfPayment, "ctxConditionsOfPayment");
			// 
			// PositionSumGrid
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtConditionsOfPayment);
			this.Controls.Add(this.lblConditionsOfPayment);
			this.Controls.Add(this.btnShowEmptySumRows);
			this.Controls.Add(this.fgCalculation);
			this.Name = "PositionSumGrid";
			((System.ComponentModel.ISupportInitialize)(this.fgCalculation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private C1.Win.C1FlexGrid.C1FlexGrid fgCalculation;
		private System.Windows.Forms.LinkLabel lblConditionsOfPayment;
		private System.Windows.Forms.TextBox txtConditionsOfPayment;
		private System.Windows.Forms.Button btnShowEmptySumRows;
		private System.Windows.Forms.ContextMenuStrip ctxConditionsOfPayment;
		private System.Windows.Forms.BindingSource bs;
	}
}
