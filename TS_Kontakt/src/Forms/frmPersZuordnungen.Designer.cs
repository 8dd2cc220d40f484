namespace Jalbeno.Kontakt.Forms {
  partial class frmPersZuordnungen {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPersZuordnungen));
      this.cboAnsprechpartner = new Jalbeno.Framework.Forms.MultiColumnComboBox();
      this.txtPersonChild = new System.Windows.Forms.TextBox();
      this.txtPerson = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.lblKontakt = new System.Windows.Forms.Label();
      this.upRang = new System.Windows.Forms.NumericUpDown();
      this.label1 = new System.Windows.Forms.Label();
      this.lblBriefAnrede = new System.Windows.Forms.Label();
      this.txtBriefAnrede = new System.Windows.Forms.TextBox();
      this.txtAnschriftAnrede = new System.Windows.Forms.TextBox();
      this.txtFunktion = new System.Windows.Forms.TextBox();
      this.lblArt = new System.Windows.Forms.Label();
      this.lblFunktion = new System.Windows.Forms.Label();
      this.lblRang = new System.Windows.Forms.Label();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.tsslUserCreate = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsslLastCreate = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsslBesitzer = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsslUserModified = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsslLastModified = new System.Windows.Forms.ToolStripStatusLabel();
      this.menuStrip = new System.Windows.Forms.MenuStrip();
      this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
      this.bs_PersZuordnungen = new System.Windows.Forms.BindingSource(this.components);
      this.chkReceivesLetters = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.upRang)).BeginInit();
      this.statusStrip.SuspendLayout();
      this.menuStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bs_PersZuordnungen)).BeginInit();
      this.SuspendLayout();
      // 
      // cboAnsprechpartner
      // 
      this.cboAnsprechpartner.AllowNull = false;
      this.cboAnsprechpartner.AutoComplete = true;
      this.cboAnsprechpartner.AutoDropdown = false;
      this.cboAnsprechpartner.BackColorEven = System.Drawing.Color.White;
      this.cboAnsprechpartner.BackColorOdd = System.Drawing.Color.White;
      this.cboAnsprechpartner.ColumnNames = "Value";
      this.cboAnsprechpartner.ColumnWidthDefault = 75;
      this.cboAnsprechpartner.DisplayMember = "Value";
      this.cboAnsprechpartner.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
      this.cboAnsprechpartner.ExtendLastColumn = false;
      this.cboAnsprechpartner.FormattingEnabled = true;
      this.cboAnsprechpartner.LinkedColumnIndex = 0;
      this.cboAnsprechpartner.LinkedTextBox = null;
      resources.ApplyResources(this.cboAnsprechpartner, "cboAnsprechpartner");
      this.cboAnsprechpartner.Name = "cboAnsprechpartner";
      this.cboAnsprechpartner.NoAutoCompleteEvent = false;
      this.cboAnsprechpartner.ValueMember = "Key";
      // 
      // txtPersonChild
      // 
      resources.ApplyResources(this.txtPersonChild, "txtPersonChild");
      this.txtPersonChild.Name = "txtPersonChild";
      this.txtPersonChild.ReadOnly = true;
      // 
      // txtPerson
      // 
      resources.ApplyResources(this.txtPerson, "txtPerson");
      this.txtPerson.Name = "txtPerson";
      this.txtPerson.ReadOnly = true;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // lblKontakt
      // 
      resources.ApplyResources(this.lblKontakt, "lblKontakt");
      this.lblKontakt.Name = "lblKontakt";
      // 
      // upRang
      // 
      resources.ApplyResources(this.upRang, "upRang");
      this.upRang.Name = "upRang";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // lblBriefAnrede
      // 
      resources.ApplyResources(this.lblBriefAnrede, "lblBriefAnrede");
      this.lblBriefAnrede.Name = "lblBriefAnrede";
      // 
      // txtBriefAnrede
      // 
      resources.ApplyResources(this.txtBriefAnrede, "txtBriefAnrede");
      this.txtBriefAnrede.Name = "txtBriefAnrede";
      // 
      // txtAnschriftAnrede
      // 
      resources.ApplyResources(this.txtAnschriftAnrede, "txtAnschriftAnrede");
      this.txtAnschriftAnrede.Name = "txtAnschriftAnrede";
      // 
      // txtFunktion
      // 
      resources.ApplyResources(this.txtFunktion, "txtFunktion");
      this.txtFunktion.Name = "txtFunktion";
      // 
      // lblArt
      // 
      resources.ApplyResources(this.lblArt, "lblArt");
      this.lblArt.Name = "lblArt";
      // 
      // lblFunktion
      // 
      resources.ApplyResources(this.lblFunktion, "lblFunktion");
      this.lblFunktion.Name = "lblFunktion";
      // 
      // lblRang
      // 
      resources.ApplyResources(this.lblRang, "lblRang");
      this.lblRang.Name = "lblRang";
      // 
      // statusStrip
      // 
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslUserCreate,
            this.tsslLastCreate,
            this.tsslBesitzer,
            this.tsslUserModified,
            this.tsslLastModified});
      resources.ApplyResources(this.statusStrip, "statusStrip");
      this.statusStrip.Name = "statusStrip";
      // 
      // tsslUserCreate
      // 
      this.tsslUserCreate.Name = "tsslUserCreate";
      resources.ApplyResources(this.tsslUserCreate, "tsslUserCreate");
      // 
      // tsslLastCreate
      // 
      this.tsslLastCreate.Name = "tsslLastCreate";
      resources.ApplyResources(this.tsslLastCreate, "tsslLastCreate");
      // 
      // tsslBesitzer
      // 
      this.tsslBesitzer.Name = "tsslBesitzer";
      resources.ApplyResources(this.tsslBesitzer, "tsslBesitzer");
      this.tsslBesitzer.Spring = true;
      // 
      // tsslUserModified
      // 
      this.tsslUserModified.Name = "tsslUserModified";
      resources.ApplyResources(this.tsslUserModified, "tsslUserModified");
      // 
      // tsslLastModified
      // 
      this.tsslLastModified.Name = "tsslLastModified";
      resources.ApplyResources(this.tsslLastModified, "tsslLastModified");
      // 
      // menuStrip
      // 
      this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClose});
      resources.ApplyResources(this.menuStrip, "menuStrip");
      this.menuStrip.Name = "menuStrip";
      // 
      // mnuClose
      // 
      this.mnuClose.Name = "mnuClose";
      resources.ApplyResources(this.mnuClose, "mnuClose");
      this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
      // 
      // chkReceivesLetters
      // 
      resources.ApplyResources(this.chkReceivesLetters, "chkReceivesLetters");
      this.chkReceivesLetters.Name = "chkReceivesLetters";
      this.chkReceivesLetters.UseVisualStyleBackColor = true;
      // 
      // frmPersZuordnungen
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.chkReceivesLetters);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.cboAnsprechpartner);
      this.Controls.Add(this.menuStrip);
      this.Controls.Add(this.txtPersonChild);
      this.Controls.Add(this.txtPerson);
      this.Controls.Add(this.lblKontakt);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.lblRang);
      this.Controls.Add(this.lblFunktion);
      this.Controls.Add(this.upRang);
      this.Controls.Add(this.lblArt);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.txtFunktion);
      this.Controls.Add(this.lblBriefAnrede);
      this.Controls.Add(this.txtAnschriftAnrede);
      this.Controls.Add(this.txtBriefAnrede);
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmPersZuordnungen";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPersNotiz_FormClosing);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersNotiz_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.upRang)).EndInit();
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bs_PersZuordnungen)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.ToolStripStatusLabel tsslBesitzer;
    private System.Windows.Forms.ToolStripStatusLabel tsslUserCreate;
    private System.Windows.Forms.ToolStripStatusLabel tsslUserModified;
    private System.Windows.Forms.ToolStripStatusLabel tsslLastModified;
    private System.Windows.Forms.ToolStripStatusLabel tsslLastCreate;
    private System.Windows.Forms.TextBox txtFunktion;
    private System.Windows.Forms.Label lblArt;
    private System.Windows.Forms.Label lblFunktion;
    private System.Windows.Forms.Label lblRang;
    private System.Windows.Forms.MenuStrip menuStrip;
    private System.Windows.Forms.ToolStripMenuItem mnuClose;
    private System.Windows.Forms.BindingSource bs_PersZuordnungen;
    private System.Windows.Forms.NumericUpDown upRang;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblBriefAnrede;
    private System.Windows.Forms.TextBox txtBriefAnrede;
    private System.Windows.Forms.TextBox txtAnschriftAnrede;
    private System.Windows.Forms.TextBox txtPersonChild;
    private System.Windows.Forms.TextBox txtPerson;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label lblKontakt;
    private Framework.Forms.MultiColumnComboBox cboAnsprechpartner;
    private System.Windows.Forms.CheckBox chkReceivesLetters;

  }
}
