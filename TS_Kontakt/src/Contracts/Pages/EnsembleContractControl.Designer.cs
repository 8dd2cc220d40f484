using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalbeno.Kontakt.Contracts.Pages
{
	partial class EnsembleContractControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnsembleContractControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.lblArbeitsbereich = new System.Windows.Forms.Label();
            this.cboDepartment = new DevExpress.XtraEditors.LookUpEdit();
            this.pnlright = new System.Windows.Forms.Panel();
            this.lblpositions = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numPos = new System.Windows.Forms.NumericUpDown();
            this.bsContractPers = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDepartment.Properties)).BeginInit();
            this.pnlright.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContractPers)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlLeft, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlright, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lblArbeitsbereich);
            this.pnlLeft.Controls.Add(this.cboDepartment);
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.Name = "pnlLeft";
            // 
            // lblArbeitsbereich
            // 
            resources.ApplyResources(this.lblArbeitsbereich, "lblArbeitsbereich");
            this.lblArbeitsbereich.Name = "lblArbeitsbereich";
            // 
            // cboDepartment
            // 
            resources.ApplyResources(this.cboDepartment, "cboDepartment");
            this.cboDepartment.Name = "cboDepartment";
            this.cboDepartment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDepartment.Properties.Buttons"))))});
            // 
            // pnlright
            // 
            this.pnlright.Controls.Add(this.lblpositions);
            this.pnlright.Controls.Add(this.label1);
            this.pnlright.Controls.Add(this.numPos);
            resources.ApplyResources(this.pnlright, "pnlright");
            this.pnlright.Name = "pnlright";
            // 
            // lblpositions
            // 
            resources.ApplyResources(this.lblpositions, "lblpositions");
            this.lblpositions.Name = "lblpositions";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numPos
            // 
            resources.ApplyResources(this.numPos, "numPos");
            this.numPos.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numPos.Name = "numPos";
            // 
            // EnsembleContractControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximumSize = new System.Drawing.Size(9999, 26);
            this.MinimumSize = new System.Drawing.Size(0, 26);
            this.Name = "EnsembleContractControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDepartment.Properties)).EndInit();
            this.pnlright.ResumeLayout(false);
            this.pnlright.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContractPers)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
		private TableLayoutPanel tableLayoutPanel1;
		private Panel pnlLeft;
		private Label lblArbeitsbereich;
		private DevExpress.XtraEditors.LookUpEdit cboDepartment;
		private NumericUpDown numPos;
		private Panel pnlright;
		private BindingSource bsContractPers;
		private Label label1;
		private Label lblpositions;
	}
}
