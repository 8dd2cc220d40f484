namespace Jalbeno.Kontakt.Vertraege
{
    partial class frmEnsembleFee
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnsembleFee));
            this.lblDatumBis = new System.Windows.Forms.LinkLabel();
            this.lblDatumVon = new System.Windows.Forms.LinkLabel();
            this.lblAbrechnungsart = new System.Windows.Forms.Label();
            this.lblHonorar = new System.Windows.Forms.Label();
            this.txtHonorar = new System.Windows.Forms.TextBox();
            this.grpVorstellung = new System.Windows.Forms.GroupBox();
            this.cboSalaryLevel = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.lblSalaryLevel = new System.Windows.Forms.Label();
            this.lblVortrag = new System.Windows.Forms.Label();
            this.txtVortrag = new System.Windows.Forms.TextBox();
            this.lblLimit = new System.Windows.Forms.Label();
            this.lblUeberspielHonorar = new System.Windows.Forms.Label();
            this.txtLimit = new System.Windows.Forms.TextBox();
            this.txtUeberspielHonorar = new System.Windows.Forms.TextBox();
            this.cboAbrechnungsart = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.bsFee = new System.Windows.Forms.BindingSource(this.components);
            this.mnuSpielzeiten = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuInsertSpielzeit = new System.Windows.Forms.ToolStripMenuItem();
            this.dtpBis = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.dtpVon = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.errorProvider = new Jalbeno.Framework.Forms.ErrorProviderEx(this.components);
            this.grpVorstellung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFee)).BeginInit();
            this.mnuSpielzeiten.SuspendLayout();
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
            // lblAbrechnungsart
            // 
            resources.ApplyResources(this.lblAbrechnungsart, "lblAbrechnungsart");
            this.lblAbrechnungsart.Name = "lblAbrechnungsart";
            // 
            // lblHonorar
            // 
            resources.ApplyResources(this.lblHonorar, "lblHonorar");
            this.lblHonorar.Name = "lblHonorar";
            // 
            // txtHonorar
            // 
            resources.ApplyResources(this.txtHonorar, "txtHonorar");
            this.txtHonorar.Name = "txtHonorar";
            this.txtHonorar.TextChanged += new System.EventHandler(this.txtVHonorar_TextChanged);
            // 
            // grpVorstellung
            // 
            resources.ApplyResources(this.grpVorstellung, "grpVorstellung");
            this.grpVorstellung.Controls.Add(this.cboSalaryLevel);
            this.grpVorstellung.Controls.Add(this.lblSalaryLevel);
            this.grpVorstellung.Controls.Add(this.lblVortrag);
            this.grpVorstellung.Controls.Add(this.txtVortrag);
            this.grpVorstellung.Controls.Add(this.lblLimit);
            this.grpVorstellung.Controls.Add(this.lblUeberspielHonorar);
            this.grpVorstellung.Controls.Add(this.txtLimit);
            this.grpVorstellung.Controls.Add(this.txtUeberspielHonorar);
            this.grpVorstellung.Controls.Add(this.cboAbrechnungsart);
            this.grpVorstellung.Controls.Add(this.txtHonorar);
            this.grpVorstellung.Controls.Add(this.lblAbrechnungsart);
            this.grpVorstellung.Controls.Add(this.lblHonorar);
            this.grpVorstellung.Name = "grpVorstellung";
            this.grpVorstellung.TabStop = false;
            // 
            // cboSalaryLevel
            // 
            this.cboSalaryLevel.AllowNull = true;
            this.cboSalaryLevel.AutoComplete = true;
            this.cboSalaryLevel.AutoDropdown = false;
            this.cboSalaryLevel.BackColorEven = System.Drawing.Color.White;
            this.cboSalaryLevel.BackColorOdd = System.Drawing.Color.White;
            this.cboSalaryLevel.ColumnNames = "SalaryLevelShortName;SalaryLevelName";
            this.cboSalaryLevel.ColumnWidthDefault = 75;
            this.cboSalaryLevel.DisplayMember = "SalaryLevelShortName";
            this.cboSalaryLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboSalaryLevel.ExtendLastColumn = false;
            this.cboSalaryLevel.FormattingEnabled = true;
            this.cboSalaryLevel.LinkedColumnIndex = 0;
            this.cboSalaryLevel.LinkedTextBox = null;
            resources.ApplyResources(this.cboSalaryLevel, "cboSalaryLevel");
            this.cboSalaryLevel.Name = "cboSalaryLevel";
            this.cboSalaryLevel.NoAutoCompleteEvent = false;
            // 
            // lblSalaryLevel
            // 
            resources.ApplyResources(this.lblSalaryLevel, "lblSalaryLevel");
            this.lblSalaryLevel.Name = "lblSalaryLevel";
            // 
            // lblVortrag
            // 
            resources.ApplyResources(this.lblVortrag, "lblVortrag");
            this.lblVortrag.Name = "lblVortrag";
            // 
            // txtVortrag
            // 
            resources.ApplyResources(this.txtVortrag, "txtVortrag");
            this.txtVortrag.Name = "txtVortrag";
            // 
            // lblLimit
            // 
            resources.ApplyResources(this.lblLimit, "lblLimit");
            this.lblLimit.Name = "lblLimit";
            // 
            // lblUeberspielHonorar
            // 
            resources.ApplyResources(this.lblUeberspielHonorar, "lblUeberspielHonorar");
            this.lblUeberspielHonorar.Name = "lblUeberspielHonorar";
            // 
            // txtLimit
            // 
            resources.ApplyResources(this.txtLimit, "txtLimit");
            this.txtLimit.Name = "txtLimit";
            // 
            // txtUeberspielHonorar
            // 
            resources.ApplyResources(this.txtUeberspielHonorar, "txtUeberspielHonorar");
            this.txtUeberspielHonorar.Name = "txtUeberspielHonorar";
            this.txtUeberspielHonorar.TextChanged += new System.EventHandler(this.txtUeberspielHonorar_TextChanged);
            // 
            // cboAbrechnungsart
            // 
            this.cboAbrechnungsart.AllowNull = false;
            this.cboAbrechnungsart.AutoComplete = true;
            this.cboAbrechnungsart.AutoDropdown = false;
            this.cboAbrechnungsart.BackColorEven = System.Drawing.Color.White;
            this.cboAbrechnungsart.BackColorOdd = System.Drawing.Color.White;
            this.cboAbrechnungsart.ColumnNames = "Value";
            this.cboAbrechnungsart.ColumnWidthDefault = 75;
            this.cboAbrechnungsart.DisplayMember = "Value";
            this.cboAbrechnungsart.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboAbrechnungsart.ExtendLastColumn = false;
            this.cboAbrechnungsart.FormattingEnabled = true;
            this.cboAbrechnungsart.LinkedColumnIndex = 0;
            this.cboAbrechnungsart.LinkedTextBox = null;
            resources.ApplyResources(this.cboAbrechnungsart, "cboAbrechnungsart");
            this.cboAbrechnungsart.Name = "cboAbrechnungsart";
            this.cboAbrechnungsart.NoAutoCompleteEvent = false;
            this.cboAbrechnungsart.ValueMember = "Key";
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
            // dtpBis
            // 
            resources.ApplyResources(this.dtpBis, "dtpBis");
            this.dtpBis.Name = "dtpBis";
            this.dtpBis.Value = null;
            // 
            // dtpVon
            // 
            resources.ApplyResources(this.dtpVon, "dtpVon");
            this.dtpVon.Name = "dtpVon";
            this.dtpVon.Value = null;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmEnsembleFee
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAbbrechen);
            this.Controls.Add(this.dtpBis);
            this.Controls.Add(this.dtpVon);
            this.Controls.Add(this.grpVorstellung);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblDatumVon);
            this.Controls.Add(this.lblDatumBis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnsembleFee";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFee_FormClosing);
            this.Load += new System.EventHandler(this.frmAddFee_Load);
            this.grpVorstellung.ResumeLayout(false);
            this.grpVorstellung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFee)).EndInit();
            this.mnuSpielzeiten.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.LinkLabel lblDatumBis;
        private System.Windows.Forms.LinkLabel lblDatumVon;
        private System.Windows.Forms.Label lblAbrechnungsart;
        private System.Windows.Forms.Label lblHonorar;
        private System.Windows.Forms.TextBox txtHonorar;
        private System.Windows.Forms.GroupBox grpVorstellung;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboAbrechnungsart;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnAbbrechen;
        private Jalbeno.Framework.Forms.ErrorProviderEx errorProvider;
        private System.Windows.Forms.BindingSource bsFee;
        private System.Windows.Forms.Label lblLimit;
        private System.Windows.Forms.Label lblUeberspielHonorar;
        private System.Windows.Forms.TextBox txtLimit;
        private System.Windows.Forms.TextBox txtUeberspielHonorar;
        private System.Windows.Forms.ContextMenuStrip mnuSpielzeiten;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertSpielzeit;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpBis;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpVon;
        private System.Windows.Forms.Label lblVortrag;
        private System.Windows.Forms.TextBox txtVortrag;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboSalaryLevel;
        private System.Windows.Forms.Label lblSalaryLevel;
    }
}
