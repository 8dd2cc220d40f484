namespace Jalbeno.Orchester.Forms.Management
{
    partial class OrchestraSettingsControl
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
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrchestraSettingsControl));
            this.chkShowInstrumentsOfUsersContractsOnly = new System.Windows.Forms.CheckBox();
            this.lblDispo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkShowInstrumentsOfUsersContractsOnly
            // 
            resources.ApplyResources(this.chkShowInstrumentsOfUsersContractsOnly, "chkShowInstrumentsOfUsersContractsOnly");
            this.chkShowInstrumentsOfUsersContractsOnly.Name = "chkShowInstrumentsOfUsersContractsOnly";
            this.chkShowInstrumentsOfUsersContractsOnly.UseVisualStyleBackColor = true;
            // 
            // lblDispo
            // 
            resources.ApplyResources(this.lblDispo, "lblDispo");
            this.lblDispo.Name = "lblDispo";
            // 
            // OrchestraSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDispo);
            this.Controls.Add(this.chkShowInstrumentsOfUsersContractsOnly);
            this.Name = "OrchestraSettingsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkShowInstrumentsOfUsersContractsOnly;
        private System.Windows.Forms.Label lblDispo;
    }
}
