using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Kontakt.Vertraege;

namespace Jalbeno.Kontakt.Contracts.Pages
{
	partial class DispoEnsemblePage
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

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DispoEnsemblePage));
			this.contractBasicsControl1 = new ContractBasicsControl();
			this.salaryControl1 = new SalaryControl();
			this.lblZuwendungen = new System.Windows.Forms.Label();
			this.chkZuwendungen = new System.Windows.Forms.CheckBox();
			this.lblGagenverhandlung = new System.Windows.Forms.Label();
			this.chkGagenverhandlung = new System.Windows.Forms.CheckBox();
			this.ensembleContractControl1 = new EnsembleContractControl();
			this.labelWithDivider2 = new System.Windows.Forms.LabelWithDivider();
			this.lblSalary = new System.Windows.Forms.LabelWithDivider();
			this.bsContractDetail = new System.Windows.Forms.BindingSource(this.components);
			this.lblHoliday = new System.Windows.Forms.Label();
			this.numHoliday = new System.Windows.Forms.NumericUpDown();
			this.bsContract = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bsContractDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHoliday)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsContract)).BeginInit();
			this.SuspendLayout();
			// 
			// contractBasicsControl1
			// 
			resources.ApplyResources(this.contractBasicsControl1, "contractBasicsControl1");
			this.contractBasicsControl1.IsContractEditable = false;
			this.contractBasicsControl1.Name = "contractBasicsControl1";
			// 
			// salaryControl1
			// 
			resources.ApplyResources(this.salaryControl1, "salaryControl1");
			this.salaryControl1.FeeEntryTypes = Jalbeno.DataClasses.Personal.ts_DataPersContractRolle.FeeEntryType.PerEvent;
			this.salaryControl1.IsContractEditable = false;
			this.salaryControl1.Name = "salaryControl1";
			// 
			// lblZuwendungen
			// 
			resources.ApplyResources(this.lblZuwendungen, "lblZuwendungen");
			this.lblZuwendungen.Name = "lblZuwendungen";
			// 
			// chkZuwendungen
			// 
			resources.ApplyResources(this.chkZuwendungen, "chkZuwendungen");
			this.chkZuwendungen.Name = "chkZuwendungen";
			this.chkZuwendungen.UseVisualStyleBackColor = true;
			// 
			// lblGagenverhandlung
			// 
			resources.ApplyResources(this.lblGagenverhandlung, "lblGagenverhandlung");
			this.lblGagenverhandlung.Name = "lblGagenverhandlung";
			// 
			// chkGagenverhandlung
			// 
			resources.ApplyResources(this.chkGagenverhandlung, "chkGagenverhandlung");
			this.chkGagenverhandlung.Name = "chkGagenverhandlung";
			this.chkGagenverhandlung.UseVisualStyleBackColor = true;
			// 
			// ensembleContractControl1
			// 
			resources.ApplyResources(this.ensembleContractControl1, "ensembleContractControl1");
			this.ensembleContractControl1.IsContractEditable = false;
			this.ensembleContractControl1.Name = "ensembleContractControl1";
			// 
			// labelWithDivider2
			// 
			resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
			this.labelWithDivider2.Name = "labelWithDivider2";
			// 
			// lblSalary
			// 
			resources.ApplyResources(this.lblSalary, "lblSalary");
			this.lblSalary.Name = "lblSalary";
			// 
			// lblHoliday
			// 
			resources.ApplyResources(this.lblHoliday, "lblHoliday");
			this.lblHoliday.Name = "lblHoliday";
			// 
			// numHoliday
			// 
			resources.ApplyResources(this.numHoliday, "numHoliday");
			this.numHoliday.Name = "numHoliday";
			// 
			// DispoEnsemblePage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.numHoliday);
			this.Controls.Add(this.lblHoliday);
			this.Controls.Add(this.salaryControl1);
			this.Controls.Add(this.lblSalary);
			this.Controls.Add(this.labelWithDivider2);
			this.Controls.Add(this.ensembleContractControl1);
			this.Controls.Add(this.lblZuwendungen);
			this.Controls.Add(this.chkZuwendungen);
			this.Controls.Add(this.lblGagenverhandlung);
			this.Controls.Add(this.chkGagenverhandlung);
			this.Controls.Add(this.contractBasicsControl1);
			this.Name = "DispoEnsemblePage";
			((System.ComponentModel.ISupportInitialize)(this.bsContractDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHoliday)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsContract)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private ContractBasicsControl contractBasicsControl1;
		private SalaryControl salaryControl1;
		private System.Windows.Forms.Label lblZuwendungen;
		private System.Windows.Forms.CheckBox chkZuwendungen;
		private System.Windows.Forms.Label lblGagenverhandlung;
		private System.Windows.Forms.CheckBox chkGagenverhandlung;
		private EnsembleContractControl ensembleContractControl1;
		private System.Windows.Forms.LabelWithDivider labelWithDivider2;
		private System.Windows.Forms.LabelWithDivider lblSalary;
		private System.Windows.Forms.BindingSource bsContractDetail;
		private System.Windows.Forms.Label lblHoliday;
		private System.Windows.Forms.NumericUpDown numHoliday;
		private System.Windows.Forms.BindingSource bsContract;
	}
}
