namespace Jalbeno.Kontakt.Forms {
  partial class frmVorlagenAuswahl {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVorlagenAuswahl));
      this.txtBetreff = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.txtAdresse = new System.Windows.Forms.TextBox();
      this.btnErstellen = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.btnAbbruch = new System.Windows.Forms.Button();
      this.lstTemplates = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      // 
      // txtBetreff
      // 
      resources.ApplyResources(this.txtBetreff, "txtBetreff");
      this.txtBetreff.Name = "txtBetreff";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // txtAdresse
      // 
      resources.ApplyResources(this.txtAdresse, "txtAdresse");
      this.txtAdresse.Name = "txtAdresse";
      // 
      // btnErstellen
      // 
      resources.ApplyResources(this.btnErstellen, "btnErstellen");
      this.btnErstellen.Name = "btnErstellen";
      this.btnErstellen.UseVisualStyleBackColor = true;
      this.btnErstellen.Click += new System.EventHandler(this.btnStart_Click);
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // btnAbbruch
      // 
      resources.ApplyResources(this.btnAbbruch, "btnAbbruch");
      this.btnAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAbbruch.Name = "btnAbbruch";
      this.btnAbbruch.UseVisualStyleBackColor = true;
      this.btnAbbruch.Click += new System.EventHandler(this.btnAbbruch_Click);
      // 
      // lstTemplates
      // 
      this.lstTemplates.FormattingEnabled = true;
      resources.ApplyResources(this.lstTemplates, "lstTemplates");
      this.lstTemplates.Name = "lstTemplates";
      // 
      // frmVorlagenAuswahl
      // 
      this.AcceptButton = this.btnErstellen;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAbbruch;
      this.Controls.Add(this.txtBetreff);
      this.Controls.Add(this.lstTemplates);
      this.Controls.Add(this.btnAbbruch);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.btnErstellen);
      this.Controls.Add(this.txtAdresse);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "frmVorlagenAuswahl";
      this.Load += new System.EventHandler(this.frmVorlagenAuswahl_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox txtBetreff;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtAdresse;
    private System.Windows.Forms.Button btnErstellen;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnAbbruch;
    private System.Windows.Forms.ListBox lstTemplates;
  }
}
