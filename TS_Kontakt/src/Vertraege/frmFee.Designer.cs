namespace Jalbeno.Kontakt.Vertraege
{
	partial class frmFee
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFee));
			this.lblDatumBis = new System.Windows.Forms.LinkLabel();
			this.lblDatumVon = new System.Windows.Forms.LinkLabel();
			this.lblVAbrechnungsart = new System.Windows.Forms.Label();
			this.lblVHonorar = new System.Windows.Forms.Label();
			this.txtVstHonorar = new System.Windows.Forms.TextBox();
			this.grpVorstellung = new System.Windows.Forms.GroupBox();
			this.txtCoverFee = new System.Windows.Forms.TextBox();
			this.lblCoverFee = new System.Windows.Forms.Label();
			this.cboVstAbrechnungsart = new Jalbeno.Framework.Forms.MultiColumnComboBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnAbbrechen = new System.Windows.Forms.Button();
			this.grpProben = new System.Windows.Forms.GroupBox();
			this.cboProbenAbrechnungsart = new Jalbeno.Framework.Forms.MultiColumnComboBox();
			this.txtProbenHonorar = new System.Windows.Forms.TextBox();
			this.lblPAbrechnungsart = new System.Windows.Forms.Label();
			this.lblPHonorar = new System.Windows.Forms.Label();
			this.bsFee = new System.Windows.Forms.BindingSource(this.components);
			this.mnuSpielzeiten = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuInsertSpielzeit = new System.Windows.Forms.ToolStripMenuItem();
			this.gbCurrency = new System.Windows.Forms.GroupBox();
			this.rbForeignCurrency = new System.Windows.Forms.RadioButton();
			this.rbOwnCurrency = new System.Windows.Forms.RadioButton();
			this.dtpVon = new Jalbeno.Framework.Forms.NullableDatePicker();
			this.dtpBis = new Jalbeno.Framework.Forms.NullableDatePicker();
			this.errorProvider = new Jalbeno.Framework.Forms.ErrorProviderEx(this.components);
			this.txtFeeComment = new System.Windows.Forms.TextBox();
			this.lblFeeComment = new System.Windows.Forms.Label();
			this.txtRehearsalFeeComment = new System.Windows.Forms.TextBox();
			this.lblRehearsalFeeComment = new System.Windows.Forms.Label();
			this.grpVorstellung.SuspendLayout();
			this.grpProben.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsFee)).BeginInit();
			this.mnuSpielzeiten.SuspendLayout();
			this.gbCurrency.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDatumBis
			// 
			resources.ApplyResources(this.lblDatumBis, "lblDatumBis");
			this.lblDatumBis.Name = "lblDatumBis";
			this.lblDatumBis.TabStop = true;
			this.lblDatumBis.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDatumBis_LinkClicked);
			// 
			// lblDatumVon
			// 
			resources.ApplyResources(this.lblDatumVon, "lblDatumVon");
			this.lblDatumVon.Name = "lblDatumVon";
			this.lblDatumVon.TabStop = true;
			this.lblDatumVon.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDatumVon_LinkClicked);
			// 
			// lblVAbrechnungsart
			// 
			resources.ApplyResources(this.lblVAbrechnungsart, "lblVAbrechnungsart");
			this.lblVAbrechnungsart.Name = "lblVAbrechnungsart";
			// 
			// lblVHonorar
			// 
			resources.ApplyResources(this.lblVHonorar, "lblVHonorar");
			this.lblVHonorar.Name = "lblVHonorar";
			// 
			// txtVstHonorar
			// 
			resources.ApplyResources(this.txtVstHonorar, "txtVstHonorar");
			this.txtVstHonorar.Name = "txtVstHonorar";
			this.txtVstHonorar.TextChanged += new System.EventHandler(this.txtVHonorar_TextChanged);
			// 
			// grpVorstellung
			// 
			resources.ApplyResources(this.grpVorstellung, "grpVorstellung");
			this.grpVorstellung.Controls.Add(this.txtFeeComment);
			this.grpVorstellung.Controls.Add(this.txtCoverFee);
			this.grpVorstellung.Controls.Add(this.lblFeeComment);
			this.grpVorstellung.Controls.Add(this.lblCoverFee);
			this.grpVorstellung.Controls.Add(this.cboVstAbrechnungsart);
			this.grpVorstellung.Controls.Add(this.txtVstHonorar);
			this.grpVorstellung.Controls.Add(this.lblVAbrechnungsart);
			this.grpVorstellung.Controls.Add(this.lblVHonorar);
			this.grpVorstellung.Name = "grpVorstellung";
			this.grpVorstellung.TabStop = false;
			// 
			// txtCoverFee
			// 
			resources.ApplyResources(this.txtCoverFee, "txtCoverFee");
			this.txtCoverFee.Name = "txtCoverFee";
			// 
			// lblCoverFee
			// 
			resources.ApplyResources(this.lblCoverFee, "lblCoverFee");
			this.lblCoverFee.Name = "lblCoverFee";
			// 
			// cboVstAbrechnungsart
			// 
			this.cboVstAbrechnungsart.AllowNull = false;
			this.cboVstAbrechnungsart.AutoComplete = true;
			this.cboVstAbrechnungsart.AutoDropdown = false;
			this.cboVstAbrechnungsart.BackColorEven = System.Drawing.Color.White;
			this.cboVstAbrechnungsart.BackColorOdd = System.Drawing.Color.White;
			this.cboVstAbrechnungsart.ColumnNames = "Value";
			this.cboVstAbrechnungsart.ColumnWidthDefault = 75;
			this.cboVstAbrechnungsart.DisplayMember = "Value";
			this.cboVstAbrechnungsart.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cboVstAbrechnungsart.ExtendLastColumn = false;
			this.cboVstAbrechnungsart.FormattingEnabled = true;
			this.cboVstAbrechnungsart.LinkedColumnIndex = 0;
			this.cboVstAbrechnungsart.LinkedTextBox = null;
			resources.ApplyResources(this.cboVstAbrechnungsart, "cboVstAbrechnungsart");
			this.cboVstAbrechnungsart.Name = "cboVstAbrechnungsart";
			this.cboVstAbrechnungsart.NoAutoCompleteEvent = false;
			this.cboVstAbrechnungsart.ValueMember = "Key";
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnAbbrechen
			// 
			resources.ApplyResources(this.btnAbbrechen, "btnAbbrechen");
			this.btnAbbrechen.Name = "btnAbbrechen";
			this.btnAbbrechen.UseVisualStyleBackColor = true;
			this.btnAbbrechen.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grpProben
			// 
			resources.ApplyResources(this.grpProben, "grpProben");
			this.grpProben.Controls.Add(this.txtRehearsalFeeComment);
			this.grpProben.Controls.Add(this.cboProbenAbrechnungsart);
			this.grpProben.Controls.Add(this.txtProbenHonorar);
			this.grpProben.Controls.Add(this.lblRehearsalFeeComment);
			this.grpProben.Controls.Add(this.lblPAbrechnungsart);
			this.grpProben.Controls.Add(this.lblPHonorar);
			this.grpProben.Name = "grpProben";
			this.grpProben.TabStop = false;
			// 
			// cboProbenAbrechnungsart
			// 
			this.cboProbenAbrechnungsart.AllowNull = false;
			this.cboProbenAbrechnungsart.AutoComplete = true;
			this.cboProbenAbrechnungsart.AutoDropdown = false;
			this.cboProbenAbrechnungsart.BackColorEven = System.Drawing.Color.White;
			this.cboProbenAbrechnungsart.BackColorOdd = System.Drawing.Color.White;
			this.cboProbenAbrechnungsart.ColumnNames = "Value";
			this.cboProbenAbrechnungsart.ColumnWidthDefault = 75;
			this.cboProbenAbrechnungsart.DisplayMember = "Value";
			this.cboProbenAbrechnungsart.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cboProbenAbrechnungsart.ExtendLastColumn = false;
			this.cboProbenAbrechnungsart.FormattingEnabled = true;
			this.cboProbenAbrechnungsart.LinkedColumnIndex = 0;
			this.cboProbenAbrechnungsart.LinkedTextBox = null;
			resources.ApplyResources(this.cboProbenAbrechnungsart, "cboProbenAbrechnungsart");
			this.cboProbenAbrechnungsart.Name = "cboProbenAbrechnungsart";
			this.cboProbenAbrechnungsart.NoAutoCompleteEvent = false;
			this.cboProbenAbrechnungsart.ValueMember = "Key";
			// 
			// txtProbenHonorar
			// 
			resources.ApplyResources(this.txtProbenHonorar, "txtProbenHonorar");
			this.txtProbenHonorar.Name = "txtProbenHonorar";
			this.txtProbenHonorar.TextChanged += new System.EventHandler(this.txtPHonorar_TextChanged);
			// 
			// lblPAbrechnungsart
			// 
			resources.ApplyResources(this.lblPAbrechnungsart, "lblPAbrechnungsart");
			this.lblPAbrechnungsart.Name = "lblPAbrechnungsart";
			// 
			// lblPHonorar
			// 
			resources.ApplyResources(this.lblPHonorar, "lblPHonorar");
			this.lblPHonorar.Name = "lblPHonorar";
			// 
			// mnuSpielzeiten
			// 
			this.mnuSpielzeiten.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuInsertSpielzeit});
			this.mnuSpielzeiten.Name = "mnuSpielzeiten";
			resources.ApplyResources(this.mnuSpielzeiten, "mnuSpielzeiten");
			this.mnuSpielzeiten.Opening += new System.ComponentModel.CancelEventHandler(this.mnuSpielzeiten_Opening);
			// 
			// mnuInsertSpielzeit
			// 
			this.mnuInsertSpielzeit.Name = "mnuInsertSpielzeit";
			resources.ApplyResources(this.mnuInsertSpielzeit, "mnuInsertSpielzeit");
			// 
			// gbCurrency
			// 
			resources.ApplyResources(this.gbCurrency, "gbCurrency");
			this.gbCurrency.Controls.Add(this.rbForeignCurrency);
			this.gbCurrency.Controls.Add(this.rbOwnCurrency);
			this.gbCurrency.Name = "gbCurrency";
			this.gbCurrency.TabStop = false;
			// 
			// rbForeignCurrency
			// 
			resources.ApplyResources(this.rbForeignCurrency, "rbForeignCurrency");
			this.rbForeignCurrency.Name = "rbForeignCurrency";
			this.rbForeignCurrency.UseVisualStyleBackColor = true;
			this.rbForeignCurrency.CheckedChanged += new System.EventHandler(this.rbForeignCurrency_CheckedChanged);
			// 
			// rbOwnCurrency
			// 
			resources.ApplyResources(this.rbOwnCurrency, "rbOwnCurrency");
			this.rbOwnCurrency.Checked = true;
			this.rbOwnCurrency.Name = "rbOwnCurrency";
			this.rbOwnCurrency.TabStop = true;
			this.rbOwnCurrency.UseVisualStyleBackColor = true;
			this.rbOwnCurrency.CheckedChanged += new System.EventHandler(this.rbOwnCurrency_CheckedChanged);
			// 
			// dtpVon
			// 
			this.dtpVon.AllowNullValue = true;
			resources.ApplyResources(this.dtpVon, "dtpVon");
			this.dtpVon.Name = "dtpVon";
			this.dtpVon.Value = null;
			// 
			// dtpBis
			// 
			this.dtpBis.AllowNullValue = true;
			resources.ApplyResources(this.dtpBis, "dtpBis");
			this.dtpBis.Name = "dtpBis";
			this.dtpBis.Value = null;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// txtFeeComment
			// 
			resources.ApplyResources(this.txtFeeComment, "txtFeeComment");
			this.txtFeeComment.Name = "txtFeeComment";
			// 
			// lblFeeComment
			// 
			resources.ApplyResources(this.lblFeeComment, "lblFeeComment");
			this.lblFeeComment.Name = "lblFeeComment";
			// 
			// txtRehearsalFeeComment
			// 
			resources.ApplyResources(this.txtRehearsalFeeComment, "txtRehearsalFeeComment");
			this.txtRehearsalFeeComment.Name = "txtRehearsalFeeComment";
			// 
			// lblRehearsalFeeComment
			// 
			resources.ApplyResources(this.lblRehearsalFeeComment, "lblRehearsalFeeComment");
			this.lblRehearsalFeeComment.Name = "lblRehearsalFeeComment";
			// 
			// frmFee
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbCurrency);
			this.Controls.Add(this.dtpVon);
			this.Controls.Add(this.dtpBis);
			this.Controls.Add(this.btnAbbrechen);
			this.Controls.Add(this.grpProben);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.grpVorstellung);
			this.Controls.Add(this.lblDatumVon);
			this.Controls.Add(this.lblDatumBis);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmFee";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFee_FormClosing);
			this.grpVorstellung.ResumeLayout(false);
			this.grpVorstellung.PerformLayout();
			this.grpProben.ResumeLayout(false);
			this.grpProben.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsFee)).EndInit();
			this.mnuSpielzeiten.ResumeLayout(false);
			this.gbCurrency.ResumeLayout(false);
			this.gbCurrency.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.LinkLabel lblDatumBis;
		private System.Windows.Forms.LinkLabel lblDatumVon;
		private System.Windows.Forms.Label lblVAbrechnungsart;
		private System.Windows.Forms.Label lblVHonorar;
		private System.Windows.Forms.TextBox txtVstHonorar;
		private System.Windows.Forms.GroupBox grpVorstellung;
		private Jalbeno.Framework.Forms.MultiColumnComboBox cboVstAbrechnungsart;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnAbbrechen;
		private System.Windows.Forms.GroupBox grpProben;
		private Jalbeno.Framework.Forms.MultiColumnComboBox cboProbenAbrechnungsart;
		private System.Windows.Forms.TextBox txtProbenHonorar;
		private System.Windows.Forms.Label lblPAbrechnungsart;
		private System.Windows.Forms.Label lblPHonorar;
		private Jalbeno.Framework.Forms.ErrorProviderEx errorProvider;
		private System.Windows.Forms.BindingSource bsFee;
		private System.Windows.Forms.ContextMenuStrip mnuSpielzeiten;
		private System.Windows.Forms.ToolStripMenuItem mnuInsertSpielzeit;
		private Jalbeno.Framework.Forms.NullableDatePicker dtpBis;
		private Jalbeno.Framework.Forms.NullableDatePicker dtpVon;
		private System.Windows.Forms.TextBox txtCoverFee;
		private System.Windows.Forms.Label lblCoverFee;
		private System.Windows.Forms.GroupBox gbCurrency;
		private System.Windows.Forms.RadioButton rbForeignCurrency;
		private System.Windows.Forms.RadioButton rbOwnCurrency;
		private System.Windows.Forms.TextBox txtFeeComment;
		private System.Windows.Forms.Label lblFeeComment;
		private System.Windows.Forms.TextBox txtRehearsalFeeComment;
		private System.Windows.Forms.Label lblRehearsalFeeComment;
	}
}
