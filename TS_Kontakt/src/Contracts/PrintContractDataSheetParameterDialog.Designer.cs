using System.ComponentModel;
using DevExpress.XtraEditors;

namespace Jalbeno.Kontakt.Contracts
{
    partial class PrintContractDataSheetParameterDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintContractDataSheetParameterDialog));
            lblSeasons = new System.Windows.Forms.Label();
            clbcSeasons = new CheckedListBoxControl();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(clbcSeasons)).BeginInit();
            SuspendLayout();
            // 
            // lblSeasons
            // 
            resources.ApplyResources(lblSeasons, "lblSeasons");
            lblSeasons.Name = "lblSeasons";
            // 
            // clbcSeasons
            // 
            resources.ApplyResources(clbcSeasons, "clbcSeasons");
            clbcSeasons.Name = "clbcSeasons";
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // PrintContractDataSheetParameterDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(clbcSeasons);
            Controls.Add(lblSeasons);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PrintContractDataSheetParameterDialog";
            ((System.ComponentModel.ISupportInitialize)(clbcSeasons)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSeasons;
        private CheckedListBoxControl clbcSeasons;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
    }
}
