namespace Jalbeno.Perso.EinsatzPlan
{
    partial class tsCtrlTimeEditor
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tsCtrlTimeEditor));
            this.lbBegin = new System.Windows.Forms.ListBox();
            this.lbEnd = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lbBegin
            // 
            resources.ApplyResources(this.lbBegin, "lbBegin");
            this.lbBegin.FormattingEnabled = true;
            this.lbBegin.Name = "lbBegin";
            this.lbBegin.SelectedIndexChanged += new System.EventHandler(this.lbBegin_SelectedIndexChanged);
            this.lbBegin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsCtrlTimeEditor_KeyDown);
            this.lbBegin.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbBegin_MouseDoubleClick);
            // 
            // lbEnd
            // 
            resources.ApplyResources(this.lbEnd, "lbEnd");
            this.lbEnd.FormattingEnabled = true;
            this.lbEnd.Name = "lbEnd";
            this.lbEnd.SelectedIndexChanged += new System.EventHandler(this.lbEnd_SelectedIndexChanged);
            this.lbEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsCtrlTimeEditor_KeyDown);
            this.lbEnd.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbEnd_MouseDoubleClick);
            // 
            // tsCtrlTimeEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbEnd);
            this.Controls.Add(this.lbBegin);
            this.Name = "tsCtrlTimeEditor";
            this.VisibleChanged += new System.EventHandler(this.tsCtrlTimeEditor_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsCtrlTimeEditor_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lbBegin;
        private System.Windows.Forms.ListBox lbEnd;

    }
}
