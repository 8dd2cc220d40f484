namespace Jalbeno.Perso.EinsatzPlan
{
    partial class frmZuordnungMitarbeiterAufgaben
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZuordnungMitarbeiterAufgaben));
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.chkAlleArbeitsbereiche = new System.Windows.Forms.CheckBox();
            this.cboVorstellungen = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.dtpDatum = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cboArbeitsbereiche = new System.Windows.Forms.ComboBox();
            this.cboAbteilung = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1FlexGrid1.AutoGenerateColumns = false;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.Count = 1;
            this.c1FlexGrid1.Rows.DefaultSize = 17;
            this.c1FlexGrid1.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_CellChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.chkAlleArbeitsbereiche);
            this.panel1.Controls.Add(this.cboVorstellungen);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.dtpDatum);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.cboArbeitsbereiche);
            this.panel1.Controls.Add(this.cboAbteilung);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // chkAlleArbeitsbereiche
            // 
            resources.ApplyResources(this.chkAlleArbeitsbereiche, "chkAlleArbeitsbereiche");
            this.chkAlleArbeitsbereiche.Name = "chkAlleArbeitsbereiche";
            this.chkAlleArbeitsbereiche.UseVisualStyleBackColor = true;
            this.chkAlleArbeitsbereiche.CheckedChanged += new System.EventHandler(this.chkAlleArbeitsbereiche_CheckedChanged);
            // 
            // cboVorstellungen
            // 
            this.cboVorstellungen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVorstellungen.FormattingEnabled = true;
            resources.ApplyResources(this.cboVorstellungen, "cboVorstellungen");
            this.cboVorstellungen.Name = "cboVorstellungen";
            this.cboVorstellungen.SelectedIndexChanged += new System.EventHandler(this.cboVorstellungen_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // dtpDatum
            // 
            resources.ApplyResources(this.dtpDatum, "dtpDatum");
            this.dtpDatum.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDatum.Name = "dtpDatum";
            this.dtpDatum.CloseUp += new System.EventHandler(this.dtpDatum_CloseUp);
            this.dtpDatum.ValueChanged += new System.EventHandler(this.dtpDatum_ValueChanged);
            this.dtpDatum.DropDown += new System.EventHandler(this.dtpDatum_DropDown);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cboArbeitsbereiche
            // 
            this.cboArbeitsbereiche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboArbeitsbereiche.FormattingEnabled = true;
            resources.ApplyResources(this.cboArbeitsbereiche, "cboArbeitsbereiche");
            this.cboArbeitsbereiche.Name = "cboArbeitsbereiche";
            this.cboArbeitsbereiche.SelectedIndexChanged += new System.EventHandler(this.cboArbeitsbereiche_SelectedIndexChanged);
            // 
            // cboAbteilung
            // 
            this.cboAbteilung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAbteilung.FormattingEnabled = true;
            resources.ApplyResources(this.cboAbteilung, "cboAbteilung");
            this.cboAbteilung.Name = "cboAbteilung";
            this.cboAbteilung.SelectedIndexChanged += new System.EventHandler(this.cboAbteilung_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // frmZuordnungMitarbeiterAufgaben
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c1FlexGrid1);
            this.Controls.Add(this.panel1);
            this.Name = "frmZuordnungMitarbeiterAufgaben";
            this.Load += new System.EventHandler(this.frmUnknownName_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dtpDatum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboVorstellungen;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboArbeitsbereiche;
        private System.Windows.Forms.ComboBox cboAbteilung;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkAlleArbeitsbereiche;
        private System.Windows.Forms.Button btnRefresh;
    }
}
