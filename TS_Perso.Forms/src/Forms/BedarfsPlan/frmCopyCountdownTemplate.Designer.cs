using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
	partial class frmCopyCountdownTemplate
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopyCountdownTemplate));
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblSettings = new System.Windows.Forms.LabelWithDivider();
			this.lblSource = new System.Windows.Forms.LabelWithDivider();
			this.lblTarget = new System.Windows.Forms.LabelWithDivider();
			this.lblSourceProduction = new System.Windows.Forms.Label();
			this.lblTargetProduction = new System.Windows.Forms.Label();
			this.lblAction = new System.Windows.Forms.Label();
			this.cboSourceProduction = new System.Windows.Forms.ComboBox();
			this.cboTargetProduction = new System.Windows.Forms.ComboBox();
			this.cboAction = new System.Windows.Forms.ComboBox();
            lblSourceSeason = new System.Windows.Forms.Label();
            lblTargetSeason = new System.Windows.Forms.Label();
            cboTargetSeason = new System.Windows.Forms.ComboBox();
            cboSourceSeason = new System.Windows.Forms.ComboBox();
            cboSourceCountdownType = new System.Windows.Forms.ComboBox();
            lblSourceCountdownType = new System.Windows.Forms.Label();
            cboTargetCountdownType = new System.Windows.Forms.ComboBox();
            lblTargetCountdownType = new System.Windows.Forms.Label();
			this.SuspendLayout();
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
			// lblSettings
			// 
			resources.ApplyResources(this.lblSettings, "lblSettings");
			this.lblSettings.Name = "lblSettings";
			// 
			// lblSource
			// 
			resources.ApplyResources(this.lblSource, "lblSource");
			this.lblSource.Name = "lblSource";
			// 
			// lblTarget
			// 
			resources.ApplyResources(this.lblTarget, "lblTarget");
			this.lblTarget.Name = "lblTarget";
			// 
			// lblSourceProduction
			// 
			resources.ApplyResources(this.lblSourceProduction, "lblSourceProduction");
			this.lblSourceProduction.Name = "lblSourceProduction";
			// 
			// lblTargetProduction
			// 
			resources.ApplyResources(this.lblTargetProduction, "lblTargetProduction");
			this.lblTargetProduction.Name = "lblTargetProduction";
			// 
			// lblAction
			// 
			resources.ApplyResources(this.lblAction, "lblAction");
			this.lblAction.Name = "lblAction";
			// 
			// cboSourceProduction
			// 
			resources.ApplyResources(this.cboSourceProduction, "cboSourceProduction");
			this.cboSourceProduction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSourceProduction.FormattingEnabled = true;
			this.cboSourceProduction.Name = "cboSourceProduction";
			// 
			// cboTargetProduction
			// 
			resources.ApplyResources(this.cboTargetProduction, "cboTargetProduction");
			this.cboTargetProduction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTargetProduction.FormattingEnabled = true;
			this.cboTargetProduction.Name = "cboTargetProduction";
			// 
			// cboAction
			// 
			resources.ApplyResources(this.cboAction, "cboAction");
			this.cboAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAction.FormattingEnabled = true;
			this.cboAction.Name = "cboAction";
			this.cboAction.SelectedIndexChanged += new System.EventHandler(this.cboAction_SelectedIndexChanged);
            // 
            // lblSourceSeason
            // 
            resources.ApplyResources(lblSourceSeason, "lblSourceSeason");
            lblSourceSeason.Name = "lblSourceSeason";
            // 
            // lblTargetSeason
            // 
            resources.ApplyResources(lblTargetSeason, "lblTargetSeason");
            lblTargetSeason.Name = "lblTargetSeason";
            // 
            // cboTargetSeason
            // 
            resources.ApplyResources(cboTargetSeason, "cboTargetSeason");
            cboTargetSeason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboTargetSeason.FormattingEnabled = true;
            cboTargetSeason.Name = "cboTargetSeason";
            cboTargetSeason.SelectedIndexChanged += new System.EventHandler(cboTargetSeason_SelectedIndexChanged);
            // 
            // cboSourceSeason
            // 
            resources.ApplyResources(cboSourceSeason, "cboSourceSeason");
            cboSourceSeason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboSourceSeason.FormattingEnabled = true;
            cboSourceSeason.Name = "cboSourceSeason";
            cboSourceSeason.SelectedIndexChanged += new System.EventHandler(cboSourceSeason_SelectedIndexChanged);
            // 
            // cboSourceCountdownType
            // 
            resources.ApplyResources(cboSourceCountdownType, "cboSourceCountdownType");
            cboSourceCountdownType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboSourceCountdownType.FormattingEnabled = true;
            cboSourceCountdownType.Name = "cboSourceCountdownType";
            // 
            // lblSourceCountdownType
            // 
            resources.ApplyResources(lblSourceCountdownType, "lblSourceCountdownType");
            lblSourceCountdownType.Name = "lblSourceCountdownType";
            // 
            // cboTargetCountdownType
            // 
            resources.ApplyResources(cboTargetCountdownType, "cboTargetCountdownType");
            cboTargetCountdownType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboTargetCountdownType.FormattingEnabled = true;
            cboTargetCountdownType.Name = "cboTargetCountdownType";
            // 
            // lblTargetCountdownType
            // 
            resources.ApplyResources(lblTargetCountdownType, "lblTargetCountdownType");
            lblTargetCountdownType.Name = "lblTargetCountdownType";
            // 
            // frmCopyCountdownTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(cboTargetCountdownType);
            this.Controls.Add(lblTargetCountdownType);
            this.Controls.Add(cboSourceCountdownType);
            this.Controls.Add(lblSourceCountdownType);
            this.Controls.Add(cboSourceSeason);
            this.Controls.Add(cboTargetSeason);
            this.Controls.Add(lblTargetSeason);
            this.Controls.Add(lblSourceSeason);
            this.Controls.Add(this.cboAction);
			this.Controls.Add(this.cboTargetProduction);
			this.Controls.Add(this.cboSourceProduction);
			this.Controls.Add(this.lblAction);
			this.Controls.Add(this.lblTargetProduction);
			this.Controls.Add(this.lblSourceProduction);
			this.Controls.Add(this.lblTarget);
			this.Controls.Add(this.lblSource);
			this.Controls.Add(this.lblSettings);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Name = "frmCopyCountdownTemplate";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.LabelWithDivider lblSettings;
		private System.Windows.Forms.LabelWithDivider lblSource;
		private System.Windows.Forms.LabelWithDivider lblTarget;
		private System.Windows.Forms.Label lblSourceProduction;
		private System.Windows.Forms.Label lblTargetProduction;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.ComboBox cboSourceProduction;
		private System.Windows.Forms.ComboBox cboTargetProduction;
		private System.Windows.Forms.ComboBox cboAction;
        private System.Windows.Forms.Label lblSourceSeason;
        private System.Windows.Forms.Label lblTargetSeason;
        private System.Windows.Forms.ComboBox cboTargetSeason;
        private System.Windows.Forms.ComboBox cboSourceSeason;
        private System.Windows.Forms.ComboBox cboSourceCountdownType;
        private System.Windows.Forms.Label lblSourceCountdownType;
        private System.Windows.Forms.ComboBox cboTargetCountdownType;
        private System.Windows.Forms.Label lblTargetCountdownType;
    }
}
