namespace Jalbeno.Kontakt.Vertraege
{
    partial class frmContractRole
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContractRole));
            this.lblDatumBis = new System.Windows.Forms.LinkLabel();
            this.lblDatumVon = new System.Windows.Forms.LinkLabel();
            this.lblWerk = new System.Windows.Forms.Label();
            this.lblRolle = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider = new Jalbeno.Framework.Forms.ErrorProviderEx(this.components);
            this.mnuSpielzeiten = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuInsertSpielzeit = new System.Windows.Forms.ToolStripMenuItem();
            this.grpProben = new System.Windows.Forms.GroupBox();
            this.txtRehearsalsCompensatedByPerformance = new System.Windows.Forms.TextBox();
            this.lblRehearsalsCompensatedByPerformance = new System.Windows.Forms.Label();
            this.txtProbenAnzahlUnbezahlt = new System.Windows.Forms.TextBox();
            this.txtProbenAnzahl = new System.Windows.Forms.TextBox();
            this.lblProbeAnzahlUnbezahlt = new System.Windows.Forms.Label();
            this.lblProbeAnzahl = new System.Windows.Forms.Label();
            this.cboProbenAbrechnungsart = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.txtProbenHonorar = new System.Windows.Forms.TextBox();
            this.lblPAbrechnungsart = new System.Windows.Forms.Label();
            this.lblPHonorar = new System.Windows.Forms.Label();
            this.grpVorstellung = new System.Windows.Forms.GroupBox();
            this.txtCoverFee = new System.Windows.Forms.TextBox();
            this.lblCoverFee = new System.Windows.Forms.Label();
            this.lblVstAnzahl = new System.Windows.Forms.Label();
            this.txtVstAnzahl = new System.Windows.Forms.TextBox();
            this.cboVstAbrechnungsart = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.txtVstHonorar = new System.Windows.Forms.TextBox();
            this.lblVAbrechnungsart = new System.Windows.Forms.Label();
            this.lblVHonorar = new System.Windows.Forms.Label();
            this.cboRollen = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.cboWerke = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.dtpVon = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.dtpBis = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.txtTravelExpensesFlat = new System.Windows.Forms.TextBox();
            this.lblTravelExpensesFlat = new System.Windows.Forms.Label();
            this.bsRoleContracts = new System.Windows.Forms.BindingSource(this.components);
            this.gbCurrency = new System.Windows.Forms.GroupBox();
            this.rbForeignCurrency = new System.Windows.Forms.RadioButton();
            this.rbOwnCurrency = new System.Windows.Forms.RadioButton();
            this.txtOvernightExpensesFlat = new System.Windows.Forms.TextBox();
            this.lblOvernightExpensesFlat = new System.Windows.Forms.Label();
            this.grpFlat = new System.Windows.Forms.GroupBox();
            this.lblFeeComment = new System.Windows.Forms.Label();
            this.txtFeeComment = new System.Windows.Forms.TextBox();
            this.txtRehearsalFeeComment = new System.Windows.Forms.TextBox();
            this.lblRehearsalFeeComment = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.mnuSpielzeiten.SuspendLayout();
            this.grpProben.SuspendLayout();
            this.grpVorstellung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsRoleContracts)).BeginInit();
            this.gbCurrency.SuspendLayout();
            this.grpFlat.SuspendLayout();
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
            // lblWerk
            // 
            resources.ApplyResources(this.lblWerk, "lblWerk");
            this.lblWerk.Name = "lblWerk";
            // 
            // lblRolle
            // 
            resources.ApplyResources(this.lblRolle, "lblRolle");
            this.lblRolle.Name = "lblRolle";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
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
            // grpProben
            // 
            resources.ApplyResources(this.grpProben, "grpProben");
            this.grpProben.Controls.Add(this.txtRehearsalFeeComment);
            this.grpProben.Controls.Add(this.lblRehearsalFeeComment);
            this.grpProben.Controls.Add(this.txtRehearsalsCompensatedByPerformance);
            this.grpProben.Controls.Add(this.lblRehearsalsCompensatedByPerformance);
            this.grpProben.Controls.Add(this.txtProbenAnzahlUnbezahlt);
            this.grpProben.Controls.Add(this.txtProbenAnzahl);
            this.grpProben.Controls.Add(this.lblProbeAnzahlUnbezahlt);
            this.grpProben.Controls.Add(this.lblProbeAnzahl);
            this.grpProben.Controls.Add(this.cboProbenAbrechnungsart);
            this.grpProben.Controls.Add(this.txtProbenHonorar);
            this.grpProben.Controls.Add(this.lblPAbrechnungsart);
            this.grpProben.Controls.Add(this.lblPHonorar);
            this.grpProben.Name = "grpProben";
            this.grpProben.TabStop = false;
            // 
            // txtRehearsalsCompensatedByPerformance
            // 
            resources.ApplyResources(this.txtRehearsalsCompensatedByPerformance, "txtRehearsalsCompensatedByPerformance");
            this.txtRehearsalsCompensatedByPerformance.Name = "txtRehearsalsCompensatedByPerformance";
            // 
            // lblRehearsalsCompensatedByPerformance
            // 
            resources.ApplyResources(this.lblRehearsalsCompensatedByPerformance, "lblRehearsalsCompensatedByPerformance");
            this.lblRehearsalsCompensatedByPerformance.Name = "lblRehearsalsCompensatedByPerformance";
            // 
            // txtProbenAnzahlUnbezahlt
            // 
            resources.ApplyResources(this.txtProbenAnzahlUnbezahlt, "txtProbenAnzahlUnbezahlt");
            this.txtProbenAnzahlUnbezahlt.Name = "txtProbenAnzahlUnbezahlt";
            // 
            // txtProbenAnzahl
            // 
            resources.ApplyResources(this.txtProbenAnzahl, "txtProbenAnzahl");
            this.txtProbenAnzahl.Name = "txtProbenAnzahl";
            // 
            // lblProbeAnzahlUnbezahlt
            // 
            resources.ApplyResources(this.lblProbeAnzahlUnbezahlt, "lblProbeAnzahlUnbezahlt");
            this.lblProbeAnzahlUnbezahlt.Name = "lblProbeAnzahlUnbezahlt";
            // 
            // lblProbeAnzahl
            // 
            resources.ApplyResources(this.lblProbeAnzahl, "lblProbeAnzahl");
            this.lblProbeAnzahl.Name = "lblProbeAnzahl";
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
            // grpVorstellung
            // 
            resources.ApplyResources(this.grpVorstellung, "grpVorstellung");
            this.grpVorstellung.Controls.Add(this.txtFeeComment);
            this.grpVorstellung.Controls.Add(this.lblFeeComment);
            this.grpVorstellung.Controls.Add(this.txtCoverFee);
            this.grpVorstellung.Controls.Add(this.lblCoverFee);
            this.grpVorstellung.Controls.Add(this.lblVstAnzahl);
            this.grpVorstellung.Controls.Add(this.txtVstAnzahl);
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
            // lblVstAnzahl
            // 
            resources.ApplyResources(this.lblVstAnzahl, "lblVstAnzahl");
            this.lblVstAnzahl.Name = "lblVstAnzahl";
            // 
            // txtVstAnzahl
            // 
            resources.ApplyResources(this.txtVstAnzahl, "txtVstAnzahl");
            this.txtVstAnzahl.Name = "txtVstAnzahl";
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
            // txtVstHonorar
            // 
            resources.ApplyResources(this.txtVstHonorar, "txtVstHonorar");
            this.txtVstHonorar.Name = "txtVstHonorar";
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
            // cboRollen
            // 
            this.cboRollen.AllowNull = true;
            this.cboRollen.AutoComplete = true;
            this.cboRollen.AutoDropdown = true;
            this.cboRollen.BackColorEven = System.Drawing.Color.White;
            this.cboRollen.BackColorOdd = System.Drawing.Color.White;
            this.cboRollen.ColumnNames = "RolleKurz;Rolle";
            this.cboRollen.ColumnWidthDefault = 120;
            this.cboRollen.DisplayMember = "RolleKurz";
            this.cboRollen.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboRollen.ExtendLastColumn = false;
            this.cboRollen.FormattingEnabled = true;
            this.cboRollen.LinkedColumnIndex = 0;
            this.cboRollen.LinkedTextBox = null;
            resources.ApplyResources(this.cboRollen, "cboRollen");
            this.cboRollen.Name = "cboRollen";
            this.cboRollen.NoAutoCompleteEvent = false;
            // 
            // cboWerke
            // 
            this.cboWerke.AllowNull = true;
            this.cboWerke.AutoComplete = true;
            this.cboWerke.AutoDropdown = true;
            this.cboWerke.BackColorEven = System.Drawing.Color.White;
            this.cboWerke.BackColorOdd = System.Drawing.Color.White;
            this.cboWerke.ColumnNames = "Titel,Inszenierung";
            this.cboWerke.ColumnWidthDefault = 75;
            this.cboWerke.DisplayMember = "Titel";
            this.cboWerke.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboWerke.ExtendLastColumn = false;
            this.cboWerke.FormattingEnabled = true;
            this.cboWerke.LinkedColumnIndex = 0;
            this.cboWerke.LinkedTextBox = null;
            resources.ApplyResources(this.cboWerke, "cboWerke");
            this.cboWerke.Name = "cboWerke";
            this.cboWerke.NoAutoCompleteEvent = false;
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
            // txtTravelExpensesFlat
            // 
            resources.ApplyResources(this.txtTravelExpensesFlat, "txtTravelExpensesFlat");
            this.txtTravelExpensesFlat.Name = "txtTravelExpensesFlat";
            // 
            // lblTravelExpensesFlat
            // 
            resources.ApplyResources(this.lblTravelExpensesFlat, "lblTravelExpensesFlat");
            this.lblTravelExpensesFlat.Name = "lblTravelExpensesFlat";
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
            this.rbOwnCurrency.Name = "rbOwnCurrency";
            this.rbOwnCurrency.UseVisualStyleBackColor = true;
            this.rbOwnCurrency.CheckedChanged += new System.EventHandler(this.rbOwnCurrency_CheckedChanged);
            // 
            // txtOvernightExpensesFlat
            // 
            resources.ApplyResources(this.txtOvernightExpensesFlat, "txtOvernightExpensesFlat");
            this.txtOvernightExpensesFlat.Name = "txtOvernightExpensesFlat";
            // 
            // lblOvernightExpensesFlat
            // 
            resources.ApplyResources(this.lblOvernightExpensesFlat, "lblOvernightExpensesFlat");
            this.lblOvernightExpensesFlat.Name = "lblOvernightExpensesFlat";
            // 
            // grpFlat
            // 
            resources.ApplyResources(this.grpFlat, "grpFlat");
            this.grpFlat.Controls.Add(this.txtOvernightExpensesFlat);
            this.grpFlat.Controls.Add(this.lblOvernightExpensesFlat);
            this.grpFlat.Controls.Add(this.lblTravelExpensesFlat);
            this.grpFlat.Controls.Add(this.txtTravelExpensesFlat);
            this.grpFlat.Name = "grpFlat";
            this.grpFlat.TabStop = false;
            // 
            // lblFeeComment
            // 
            resources.ApplyResources(this.lblFeeComment, "lblFeeComment");
            this.lblFeeComment.Name = "lblFeeComment";
            // 
            // txtFeeComment
            // 
            resources.ApplyResources(this.txtFeeComment, "txtFeeComment");
            this.txtFeeComment.Name = "txtFeeComment";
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
            // frmContractRole
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpFlat);
            this.Controls.Add(this.dtpBis);
            this.Controls.Add(this.gbCurrency);
            this.Controls.Add(this.dtpVon);
            this.Controls.Add(this.grpProben);
            this.Controls.Add(this.grpVorstellung);
            this.Controls.Add(this.cboRollen);
            this.Controls.Add(this.cboWerke);
            this.Controls.Add(this.lblWerk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblRolle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblDatumBis);
            this.Controls.Add(this.lblDatumVon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmContractRole";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddRole_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.mnuSpielzeiten.ResumeLayout(false);
            this.grpProben.ResumeLayout(false);
            this.grpProben.PerformLayout();
            this.grpVorstellung.ResumeLayout(false);
            this.grpVorstellung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsRoleContracts)).EndInit();
            this.gbCurrency.ResumeLayout(false);
            this.gbCurrency.PerformLayout();
            this.grpFlat.ResumeLayout(false);
            this.grpFlat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel lblDatumBis;
        private System.Windows.Forms.LinkLabel lblDatumVon;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboRollen;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboWerke;
        private System.Windows.Forms.Label lblWerk;
        private System.Windows.Forms.Label lblRolle;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private Jalbeno.Framework.Forms.ErrorProviderEx errorProvider;
        private System.Windows.Forms.ContextMenuStrip mnuSpielzeiten;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertSpielzeit;
        private System.Windows.Forms.GroupBox grpProben;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboProbenAbrechnungsart;
        private System.Windows.Forms.TextBox txtProbenHonorar;
        private System.Windows.Forms.Label lblPAbrechnungsart;
        private System.Windows.Forms.Label lblPHonorar;
        private System.Windows.Forms.GroupBox grpVorstellung;
        private System.Windows.Forms.Label lblVstAnzahl;
        private System.Windows.Forms.TextBox txtVstAnzahl;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboVstAbrechnungsart;
        private System.Windows.Forms.TextBox txtVstHonorar;
        private System.Windows.Forms.Label lblVAbrechnungsart;
        private System.Windows.Forms.Label lblVHonorar;
        private System.Windows.Forms.TextBox txtProbenAnzahlUnbezahlt;
        private System.Windows.Forms.TextBox txtProbenAnzahl;
        private System.Windows.Forms.Label lblProbeAnzahlUnbezahlt;
        private System.Windows.Forms.Label lblProbeAnzahl;
        private System.Windows.Forms.BindingSource bsRoleContracts;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpBis;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpVon;
        private System.Windows.Forms.TextBox txtCoverFee;
        private System.Windows.Forms.Label lblCoverFee;
        private System.Windows.Forms.TextBox txtTravelExpensesFlat;
        private System.Windows.Forms.Label lblTravelExpensesFlat;
        private System.Windows.Forms.GroupBox gbCurrency;
        private System.Windows.Forms.RadioButton rbForeignCurrency;
        private System.Windows.Forms.RadioButton rbOwnCurrency;
        private System.Windows.Forms.TextBox txtOvernightExpensesFlat;
        private System.Windows.Forms.Label lblOvernightExpensesFlat;
        private System.Windows.Forms.GroupBox grpFlat;
        private System.Windows.Forms.TextBox txtRehearsalsCompensatedByPerformance;
        private System.Windows.Forms.Label lblRehearsalsCompensatedByPerformance;
        private System.Windows.Forms.Label lblFeeComment;
        private System.Windows.Forms.TextBox txtRehearsalFeeComment;
        private System.Windows.Forms.Label lblRehearsalFeeComment;
        private System.Windows.Forms.TextBox txtFeeComment;
    }
}
