using System.ComponentModel;

namespace Jalbeno.Kontakt.Contracts
{
    partial class ContractTrackingDetailDialog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractTrackingDetailDialog));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeadDivider = new System.Windows.Forms.LabelWithDivider();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblFootDivider = new System.Windows.Forms.LabelWithDivider();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dtpDeadlineDate = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.dtpTrackingDate = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblDeadlineDate = new System.Windows.Forms.Label();
            this.lblTrackingDate = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.pnlFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblHeadDivider);
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblCaption);
            this.pnlHeader.Controls.Add(this.pbIcon);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeadDivider
            // 
            resources.ApplyResources(this.lblHeadDivider, "lblHeadDivider");
            this.lblHeadDivider.Name = "lblHeadDivider";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.lblFootDivider);
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.Name = "pnlFooter";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblFootDivider
            // 
            resources.ApplyResources(this.lblFootDivider, "lblFootDivider");
            this.lblFootDivider.Name = "lblFootDivider";
            // 
            // dtpDeadlineDate
            // 
            this.dtpDeadlineDate.AllowNullValue = true;            
            resources.ApplyResources(this.dtpDeadlineDate, "dtpDeadlineDate");
            this.dtpDeadlineDate.Name = "dtpDeadlineDate";
            this.dtpDeadlineDate.Value = null;
            // 
            // dtpTrackingDate
            // 
            this.dtpTrackingDate.AllowNullValue = true;           
            resources.ApplyResources(this.dtpTrackingDate, "dtpTrackingDate");
            this.dtpTrackingDate.Name = "dtpTrackingDate";
            this.dtpTrackingDate.Value = null;
            // 
            // txtNote
            // 
            resources.ApplyResources(this.txtNote, "txtNote");
            this.txtNote.Name = "txtNote";
            // 
            // lblDeadlineDate
            // 
            resources.ApplyResources(this.lblDeadlineDate, "lblDeadlineDate");
            this.lblDeadlineDate.Name = "lblDeadlineDate";
            // 
            // lblTrackingDate
            // 
            resources.ApplyResources(this.lblTrackingDate, "lblTrackingDate");
            this.lblTrackingDate.Name = "lblTrackingDate";
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // ContractTrackingDetailDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblTrackingDate);
            this.Controls.Add(this.lblDeadlineDate);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.dtpTrackingDate);
            this.Controls.Add(this.dtpDeadlineDate);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContractTrackingDetailDialog";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ContractTrackingDetailDialog_FormClosing);
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.LabelWithDivider lblHeadDivider;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.LabelWithDivider lblFootDivider;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.BindingSource bindingSource1;
        private Framework.Forms.NullableDatePicker dtpDeadlineDate;
        private Framework.Forms.NullableDatePicker dtpTrackingDate;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label lblDeadlineDate;
        private System.Windows.Forms.Label lblTrackingDate;
        private System.Windows.Forms.Label lblNote;
    }
}
