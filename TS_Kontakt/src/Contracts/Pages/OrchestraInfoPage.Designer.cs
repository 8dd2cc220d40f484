namespace Jalbeno.Kontakt.Contracts.Pages {
	partial class OrchestraInfoPage {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof (OrchestraInfoPage) );
			this.ctrlDoubleListQualifications = new Jalbeno.Framework.Forms.Controls.ctrlDoubleList();
			this.pnlQualifications = new System.Windows.Forms.Panel();
			this.tsQualifications = new System.Windows.Forms.ToolStrip();
			this.tsbtnAddQualification = new System.Windows.Forms.ToolStripButton();
			this.salaryControl = new SalaryControl();
			this.contractBasicsControl1 = new ContractBasicsControl();
			this.ensembleContractControl1 = new EnsembleContractControl();
			this.lblQualification = new System.Windows.Forms.LabelWithDivider();
			this.lblSalary = new System.Windows.Forms.LabelWithDivider();
			this.contractBonusControl1 = new ContractBonusControl();
			this.pnlQualifications.SuspendLayout();
			this.tsQualifications.SuspendLayout();
			this.SuspendLayout();
			// 
			// ctrlDoubleListQualifications
			// 
			resources.ApplyResources( this.ctrlDoubleListQualifications, "ctrlDoubleListQualifications" );
			this.ctrlDoubleListQualifications.BackColor = System.Drawing.Color.Transparent;
			this.ctrlDoubleListQualifications.HideSortButtions = true;
			this.ctrlDoubleListQualifications.Name = "ctrlDoubleListQualifications";
			this.ctrlDoubleListQualifications.SourceHeader = "Qualifikationen der Person";
			this.ctrlDoubleListQualifications.TargetHeader = "vertragliche Qualifikationen";
			// 
			// pnlQualifications
			// 
			this.pnlQualifications.Controls.Add( this.ctrlDoubleListQualifications );
			this.pnlQualifications.Controls.Add( this.tsQualifications );
			resources.ApplyResources( this.pnlQualifications, "pnlQualifications" );
			this.pnlQualifications.Name = "pnlQualifications";
			// 
			// tsQualifications
			// 
			this.tsQualifications.BackColor = System.Drawing.Color.Transparent;
			this.tsQualifications.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsQualifications.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.tsbtnAddQualification} );
			resources.ApplyResources( this.tsQualifications, "tsQualifications" );
			this.tsQualifications.Name = "tsQualifications";
			this.tsQualifications.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// tsbtnAddQualification
			// 
			this.tsbtnAddQualification.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources( this.tsbtnAddQualification, "tsbtnAddQualification" );
			this.tsbtnAddQualification.Name = "tsbtnAddQualification";
			this.tsbtnAddQualification.Click += new System.EventHandler( this.tsbtnAddQualification_Click );
			// 
			// salaryControl
			// 
			resources.ApplyResources( this.salaryControl, "salaryControl" );
			this.salaryControl.FeeEntryTypes = Jalbeno.DataClasses.Personal.ts_DataPersContractRolle.FeeEntryType.MonatsGage
			                                   | Jalbeno.DataClasses.Personal.ts_DataPersContractRolle.FeeEntryType.AbendGage
			                                   | Jalbeno.DataClasses.Personal.ts_DataPersContractRolle.FeeEntryType.Pauschalgage;
			this.salaryControl.IsContractEditable = false;
			this.salaryControl.Name = "salaryControl";
			// 
			// contractBasicsControl1
			// 
			resources.ApplyResources( this.contractBasicsControl1, "contractBasicsControl1" );
			this.contractBasicsControl1.IsContractEditable = false;
			this.contractBasicsControl1.Name = "contractBasicsControl1";
			// 
			// ensembleContractControl1
			// 
			resources.ApplyResources( this.ensembleContractControl1, "ensembleContractControl1" );
			this.ensembleContractControl1.IsContractEditable = false;
			this.ensembleContractControl1.Name = "ensembleContractControl1";
			// 
			// lblQualification
			// 
			resources.ApplyResources( this.lblQualification, "lblQualification" );
			this.lblQualification.Name = "lblQualification";
			// 
			// lblSalary
			// 
			resources.ApplyResources( this.lblSalary, "lblSalary" );
			this.lblSalary.Name = "lblSalary";
			// 
			// contractBonusControl1
			// 
			resources.ApplyResources( this.contractBonusControl1, "contractBonusControl1" );
			this.contractBonusControl1.IsContractEditable = false;
			this.contractBonusControl1.Name = "contractBonusControl1";
			// 
			// OrchestraInfoPage
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.contractBonusControl1 );
			this.Controls.Add( this.salaryControl );
			this.Controls.Add( this.lblSalary );
			this.Controls.Add( this.ensembleContractControl1 );
			this.Controls.Add( this.contractBasicsControl1 );
			this.Controls.Add( this.pnlQualifications );
			this.Controls.Add( this.lblQualification );
			this.Name = "OrchestraInfoPage";
			this.pnlQualifications.ResumeLayout( false );
			this.pnlQualifications.PerformLayout();
			this.tsQualifications.ResumeLayout( false );
			this.tsQualifications.PerformLayout();
			this.ResumeLayout( false );
		}
		#endregion

		private Jalbeno.Framework.Forms.Controls.ctrlDoubleList ctrlDoubleListQualifications;
		private System.Windows.Forms.Panel pnlQualifications;
		private System.Windows.Forms.ToolStrip tsQualifications;
		private System.Windows.Forms.ToolStripButton tsbtnAddQualification;
		private SalaryControl salaryControl;
		private ContractBasicsControl contractBasicsControl1;
		private EnsembleContractControl ensembleContractControl1;
		private System.Windows.Forms.LabelWithDivider lblQualification;
		private System.Windows.Forms.LabelWithDivider lblSalary;
		private ContractBonusControl contractBonusControl1;
	}
}
