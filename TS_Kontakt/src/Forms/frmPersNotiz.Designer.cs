namespace Jalbeno.Kontakt.Forms
{
    partial class frmPersNotiz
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPersNotiz));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cboNotizTyp = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.txtSerienbrief = new System.Windows.Forms.TextBox();
            this.lblArt = new System.Windows.Forms.Label();
            this.lblSerienbrief = new System.Windows.Forms.Label();
            this.lblBetreff = new System.Windows.Forms.Label();
            this.txtBetreff = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtText = new System.Windows.Forms.TextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tsslUserCreate = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslLastCreate = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslBesitzer = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslUserModified = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslLastModified = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.bs_PersNotiz = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bs_PersNotiz)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cboNotizTyp);
            this.panel2.Controls.Add(this.txtSerienbrief);
            this.panel2.Controls.Add(this.lblArt);
            this.panel2.Controls.Add(this.lblSerienbrief);
            this.panel2.Controls.Add(this.lblBetreff);
            this.panel2.Controls.Add(this.txtBetreff);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // cboNotizTyp
            // 
            this.cboNotizTyp.AllowNull = false;
            this.cboNotizTyp.AutoComplete = false;
            this.cboNotizTyp.AutoDropdown = false;
            this.cboNotizTyp.BackColorEven = System.Drawing.Color.White;
            this.cboNotizTyp.BackColorOdd = System.Drawing.Color.White;
            this.cboNotizTyp.ColumnWidthDefault = 75;
            this.cboNotizTyp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboNotizTyp.ExtendLastColumn = false;
            this.cboNotizTyp.FormattingEnabled = true;
            this.cboNotizTyp.LinkedColumnIndex = 0;
            this.cboNotizTyp.LinkedTextBox = null;
            resources.ApplyResources(this.cboNotizTyp, "cboNotizTyp");
            this.cboNotizTyp.Name = "cboNotizTyp";
            this.cboNotizTyp.NoAutoCompleteEvent = false;
            // 
            // txtSerienbrief
            // 
            resources.ApplyResources(this.txtSerienbrief, "txtSerienbrief");
            this.txtSerienbrief.Name = "txtSerienbrief";
            // 
            // lblArt
            // 
            resources.ApplyResources(this.lblArt, "lblArt");
            this.lblArt.Name = "lblArt";
            // 
            // lblSerienbrief
            // 
            resources.ApplyResources(this.lblSerienbrief, "lblSerienbrief");
            this.lblSerienbrief.Name = "lblSerienbrief";
            // 
            // lblBetreff
            // 
            resources.ApplyResources(this.lblBetreff, "lblBetreff");
            this.lblBetreff.Name = "lblBetreff";
            // 
            // txtBetreff
            // 
            resources.ApplyResources(this.txtBetreff, "txtBetreff");
            this.txtBetreff.Name = "txtBetreff";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtText);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // txtText
            // 
            resources.ApplyResources(this.txtText, "txtText");
            this.txtText.Name = "txtText";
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
            this.menuStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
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
            // frmPersNotiz
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.tableLayoutPanel1);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmPersNotiz";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPersNotiz_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bs_PersNotiz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel tsslBesitzer;
        private System.Windows.Forms.ToolStripStatusLabel tsslUserCreate;
        private System.Windows.Forms.ToolStripStatusLabel tsslUserModified;
        private System.Windows.Forms.ToolStripStatusLabel tsslLastModified;
        private System.Windows.Forms.ToolStripStatusLabel tsslLastCreate;
        private System.Windows.Forms.TextBox txtSerienbrief;
        private System.Windows.Forms.Label lblArt;
        private System.Windows.Forms.Label lblSerienbrief;
        private System.Windows.Forms.Label lblBetreff;
        private System.Windows.Forms.TextBox txtBetreff;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.BindingSource bs_PersNotiz;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboNotizTyp;
    }
}
