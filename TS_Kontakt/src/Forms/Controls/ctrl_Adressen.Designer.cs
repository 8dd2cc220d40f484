namespace Jalbeno.Kontakt.Forms.Controls
{
    partial class ctrl_Adressen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrl_Adressen));
            this.tab_Adressen = new System.Windows.Forms.TabControl();
            this.cMNUAdress = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cMNUPrim = new System.Windows.Forms.ToolStripMenuItem();
            this.cMNUPrimFirma = new System.Windows.Forms.ToolStripMenuItem();
            this.cMNUPrimPrivat = new System.Windows.Forms.ToolStripMenuItem();
            this.cMNUPrimAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.cMNUSort = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this._addressViewControl1 = new AddressViewControl();
            this.tab_Adressen.SuspendLayout();
            this.cMNUAdress.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab_Adressen
            // 
            this.tab_Adressen.ContextMenuStrip = this.cMNUAdress;
            this.tab_Adressen.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tab_Adressen, "tab_Adressen");
            this.tab_Adressen.Name = "tab_Adressen";
            this.tab_Adressen.SelectedIndex = 0;
            // 
            // cMNUAdress
            // 
            this.cMNUAdress.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cMNUPrim,
            this.cMNUSort});
            this.cMNUAdress.Name = "cMNUAdress";
            resources.ApplyResources(this.cMNUAdress, "cMNUAdress");
            this.cMNUAdress.Opening += new System.ComponentModel.CancelEventHandler(this.cMNUAdress_Opening);
            // 
            // cMNUPrim
            // 
            this.cMNUPrim.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cMNUPrimFirma,
            this.cMNUPrimPrivat,
            this.cMNUPrimAuto});
            this.cMNUPrim.Name = "cMNUPrim";
            resources.ApplyResources(this.cMNUPrim, "cMNUPrim");
            // 
            // cMNUPrimFirma
            // 
            this.cMNUPrimFirma.CheckOnClick = true;
            this.cMNUPrimFirma.Name = "cMNUPrimFirma";
            resources.ApplyResources(this.cMNUPrimFirma, "cMNUPrimFirma");
            this.cMNUPrimFirma.Click += new System.EventHandler(this.cMNUPrimFirma_Click);
            // 
            // cMNUPrimPrivat
            // 
            this.cMNUPrimPrivat.CheckOnClick = true;
            this.cMNUPrimPrivat.Name = "cMNUPrimPrivat";
            resources.ApplyResources(this.cMNUPrimPrivat, "cMNUPrimPrivat");
            this.cMNUPrimPrivat.Click += new System.EventHandler(this.cMNUPrimPrivat_Click);
            // 
            // cMNUPrimAuto
            // 
            this.cMNUPrimAuto.Name = "cMNUPrimAuto";
            resources.ApplyResources(this.cMNUPrimAuto, "cMNUPrimAuto");
            this.cMNUPrimAuto.Click += new System.EventHandler(this.cMNUPrimAuto_Click);
            // 
            // cMNUSort
            // 
            this.cMNUSort.Name = "cMNUSort";
            resources.ApplyResources(this.cMNUSort, "cMNUSort");
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this._addressViewControl1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // _addressViewControl1
            // 
            resources.ApplyResources(this._addressViewControl1, "_addressViewControl1");
            this._addressViewControl1.Name = "_addressViewControl1";
            this._addressViewControl1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.addressPreviewControl1_PropertyChanged);
            // 
            // ctrl_Adressen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab_Adressen);
            this.Name = "ctrl_Adressen";
            this.tab_Adressen.ResumeLayout(false);
            this.cMNUAdress.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tab_Adressen;
        private System.Windows.Forms.ContextMenuStrip cMNUAdress;
        private System.Windows.Forms.ToolStripMenuItem cMNUPrim;
        private System.Windows.Forms.ToolStripMenuItem cMNUPrimAuto;
        private System.Windows.Forms.ToolStripMenuItem cMNUPrimFirma;
        private System.Windows.Forms.ToolStripMenuItem cMNUPrimPrivat;
        private System.Windows.Forms.ToolStripMenuItem cMNUSort;
        private System.Windows.Forms.TabPage tabPage1;
        private AddressViewControl _addressViewControl1;

    }
}
