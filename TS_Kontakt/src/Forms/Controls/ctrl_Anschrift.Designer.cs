#region using

using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;

#endregion

namespace Jalbeno.Kontakt.Forms.Controls
{
	public partial class ctrl_Anschrift
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private IContainer components;
		private Label label5;
		private Label label4;
		private Label label3;
		private Label label2;
		private Label label1;
		private TextBox txtstreet1;
		private TextBox txtstreet2;
		private TextBox txt_Ort;
		private TextBox txt_Plz;
		private TextBox txt_co;
		private GroupBox groupBox1;
		private TextBox txtNumber;
		private Label lblAdd;
		private Label lblStreet2;
		private BindingSource bsAddress;
		private BindingSource bsPerson;
		private DevExpress.XtraEditors.LookUpEdit cboCountry;
	
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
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
			components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrl_Anschrift));
			this.txtstreet1 = new System.Windows.Forms.TextBox();
			this.txt_Ort = new System.Windows.Forms.TextBox();
			this.txt_co = new System.Windows.Forms.TextBox();
			this.txt_Plz = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.bsAddress = new System.Windows.Forms.BindingSource(this.components);
			this.bsPerson = new System.Windows.Forms.BindingSource(this.components);
			this.cboCountry = new DevExpress.XtraEditors.LookUpEdit();
			this.txtstreet2 = new System.Windows.Forms.TextBox();
			this.txtNumber = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblStreet2 = new System.Windows.Forms.Label();
			this.lblAdd = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.bsAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsPerson)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCountry.Properties)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.txtstreet1, "txtstreet1");
			this.txtstreet1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.txtstreet1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.txtstreet1.Name = "txtstreet1";
			this.txtstreet1.Enter += new System.EventHandler(this.txtstree1_Enter);
			this.txtstreet1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UpcaseStartChar);
			resources.ApplyResources(this.txt_Ort, "txt_Ort");
			this.txt_Ort.Name = "txt_Ort";
			this.txt_Ort.Enter += new System.EventHandler(this.txt_Enter);
			this.txt_Ort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UpcaseStartChar);
			resources.ApplyResources(this.txt_co, "txt_co");
			this.txt_co.Name = "txt_co";
			this.txt_co.Enter += new System.EventHandler(this.txt_Enter);
			resources.ApplyResources(this.txt_Plz, "txt_Plz");
			this.txt_Plz.Name = "txt_Plz";
			this.txt_Plz.Enter += new System.EventHandler(this.txt_Enter);
			this.txt_Plz.Validated += new System.EventHandler(this.txt_Plz_Validated);
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.cboCountry, "cboCountry");
			this.cboCountry.Name = "cboCountry";
			this.cboCountry.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cboCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCountry.Properties.Buttons"))))});
			this.cboCountry.Properties.NullText = resources.GetString("cboCountry.Properties.NullText");
			this.cboCountry.Properties.ShowHeader = false;
			resources.ApplyResources(this.txtstreet2, "txtstreet2");
			this.txtstreet2.Name = "txtstreet2";
			this.txtstreet2.Enter += new System.EventHandler(this.txt_Enter);
			resources.ApplyResources(this.txtNumber, "txtNumber");
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumber_Validating);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.lblStreet2);
			this.groupBox1.Controls.Add(this.lblAdd);
			this.groupBox1.Controls.Add(this.txt_Ort);
			this.groupBox1.Controls.Add(this.txtNumber);
			this.groupBox1.Controls.Add(this.txt_Plz);
			this.groupBox1.Controls.Add(this.txtstreet2);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.txtstreet1);
			this.groupBox1.Controls.Add(this.txt_co);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.cboCountry);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			resources.ApplyResources(this.lblStreet2, "lblStreet2");
			this.lblStreet2.Name = "lblStreet2";
			resources.ApplyResources(this.lblAdd, "lblAdd");
			this.lblAdd.Name = "lblAdd";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.groupBox1);
			this.Name = "ctrl_Anschrift";
			((System.ComponentModel.ISupportInitialize)(this.bsAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsPerson)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCountry.Properties)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

	}

}
