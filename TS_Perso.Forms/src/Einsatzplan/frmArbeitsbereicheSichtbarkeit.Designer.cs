namespace Jalbeno.Perso.EinsatzPlan
{
    partial class frmArbeitsbereicheSichtbarkeit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArbeitsbereicheSichtbarkeit));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.lblArbeitsbereiche = new System.Windows.Forms.Label();
            this.lbArbeitsbereiche = new System.Windows.Forms.CheckedListBox();
            this.lblHilfe = new System.Windows.Forms.Label();
            this.chkAlle = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnButtonOkClick);
            // 
            // btnAbbrechen
            // 
            resources.ApplyResources(this.btnAbbrechen, "btnAbbrechen");
            this.btnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.UseVisualStyleBackColor = true;
            this.btnAbbrechen.Click += new System.EventHandler(this.OnButtonAbbrechenClick);
            // 
            // lblArbeitsbereiche
            // 
            resources.ApplyResources(this.lblArbeitsbereiche, "lblArbeitsbereiche");
            this.lblArbeitsbereiche.Name = "lblArbeitsbereiche";
            // 
            // lbArbeitsbereiche
            // 
            resources.ApplyResources(this.lbArbeitsbereiche, "lbArbeitsbereiche");
            this.lbArbeitsbereiche.CheckOnClick = true;
            this.lbArbeitsbereiche.FormattingEnabled = true;
            this.lbArbeitsbereiche.Name = "lbArbeitsbereiche";
            this.lbArbeitsbereiche.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbArbeitsbereiche_ItemCheck);
            // 
            // lblHilfe
            // 
            resources.ApplyResources(this.lblHilfe, "lblHilfe");
            this.lblHilfe.AutoEllipsis = true;
            this.lblHilfe.Name = "lblHilfe";
            // 
            // chkAlle
            // 
            resources.ApplyResources(this.chkAlle, "chkAlle");
            this.chkAlle.Name = "chkAlle";
            this.chkAlle.UseVisualStyleBackColor = true;
            this.chkAlle.CheckStateChanged += new System.EventHandler(this.chkAlle_CheckStateChanged);
            // 
            // frmArbeitsbereicheSichtbarkeit
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAbbrechen;
            this.Controls.Add(this.chkAlle);
            this.Controls.Add(this.lblHilfe);
            this.Controls.Add(this.lbArbeitsbereiche);
            this.Controls.Add(this.lblArbeitsbereiche);
            this.Controls.Add(this.btnAbbrechen);
            this.Controls.Add(this.btnOk);
            this.MaximizeBox = false;
            this.Name = "frmArbeitsbereicheSichtbarkeit";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnAbbrechen;
        private System.Windows.Forms.Label lblArbeitsbereiche;
        private System.Windows.Forms.CheckedListBox lbArbeitsbereiche;
        private System.Windows.Forms.Label lblHilfe;
        private System.Windows.Forms.CheckBox chkAlle;
    }
}
