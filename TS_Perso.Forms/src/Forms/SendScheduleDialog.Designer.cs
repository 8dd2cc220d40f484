namespace Jalbeno.Perso.Forms
{
   partial class SendScheduleDialog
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendScheduleDialog));
         this.pnlHeader = new System.Windows.Forms.Panel();
         this.lblHeadDivider = new System.Windows.Forms.LabelWithDivider();
         this.lblCaption = new System.Windows.Forms.Label();
         this.pbIcon = new System.Windows.Forms.PictureBox();
         this.lblDescription = new System.Windows.Forms.Label();
         this.pnlFooter = new System.Windows.Forms.Panel();
         this.btnOK = new System.Windows.Forms.Button();
         this.btnCancel = new System.Windows.Forms.Button();
         this.lblFootDivider = new System.Windows.Forms.LabelWithDivider();
         this.cboDepartment = new DevExpress.XtraEditors.LookUpEdit();
         this.lblPeriods = new System.Windows.Forms.Label();
         this.lblDepartment = new System.Windows.Forms.Label();
         this.cboPeriods = new DevExpress.XtraEditors.LookUpEdit();
         this.extendedPeriodPickerVertical1 = new Jalbeno.Core.Forms.ExtendedPeriodPickerVertical();
         this.pnlHeader.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
         this.pnlFooter.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.cboDepartment.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cboPeriods.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // pnlHeader
         // 
         this.pnlHeader.BackColor = System.Drawing.Color.White;
         this.pnlHeader.Controls.Add(this.lblHeadDivider);
         this.pnlHeader.Controls.Add(this.lblCaption);
         this.pnlHeader.Controls.Add(this.pbIcon);
         this.pnlHeader.Controls.Add(this.lblDescription);
         resources.ApplyResources(this.pnlHeader, "pnlHeader");
         this.pnlHeader.Name = "pnlHeader";
         // 
         // lblHeadDivider
         // 
         resources.ApplyResources(this.lblHeadDivider, "lblHeadDivider");
         this.lblHeadDivider.Name = "lblHeadDivider";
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
         // lblDescription
         // 
         resources.ApplyResources(this.lblDescription, "lblDescription");
         this.lblDescription.Name = "lblDescription";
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
         // cboDepartment
         // 
         resources.ApplyResources(this.cboDepartment, "cboDepartment");
         this.cboDepartment.Name = "cboDepartment";
         this.cboDepartment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDepartment.Properties.Buttons"))))});
         // 
         // lblPeriods
         // 
         resources.ApplyResources(this.lblPeriods, "lblPeriods");
         this.lblPeriods.Name = "lblPeriods";
         // 
         // lblDepartment
         // 
         resources.ApplyResources(this.lblDepartment, "lblDepartment");
         this.lblDepartment.Name = "lblDepartment";
         // 
         // cboPeriods
         // 
         resources.ApplyResources(this.cboPeriods, "cboPeriods");
         this.cboPeriods.Name = "cboPeriods";
         this.cboPeriods.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPeriods.Properties.Buttons"))))});
         this.cboPeriods.EditValueChanged += new System.EventHandler(this.cboPeriods_EditValueChanged);
         // 
         // extendedPeriodPickerVertical1
         // 
         resources.ApplyResources(this.extendedPeriodPickerVertical1, "extendedPeriodPickerVertical1");
         this.extendedPeriodPickerVertical1.MaximumSize = new System.Drawing.Size(5000, 22);
         this.extendedPeriodPickerVertical1.MinimumSize = new System.Drawing.Size(117, 22);
         this.extendedPeriodPickerVertical1.Name = "extendedPeriodPickerVertical1";
         // 
         // SendScheduleDialog
         // 
         this.AcceptButton = this.btnOK;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.btnCancel;
         this.Controls.Add(this.extendedPeriodPickerVertical1);
         this.Controls.Add(this.lblDepartment);
         this.Controls.Add(this.lblPeriods);
         this.Controls.Add(this.cboPeriods);
         this.Controls.Add(this.cboDepartment);
         this.Controls.Add(this.pnlFooter);
         this.Controls.Add(this.pnlHeader);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "SendScheduleDialog";
         this.ShowIcon = false;
         this.pnlHeader.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
         this.pnlFooter.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.cboDepartment.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cboPeriods.Properties)).EndInit();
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
      private DevExpress.XtraEditors.LookUpEdit cboDepartment;
      private System.Windows.Forms.Label lblPeriods;
      private System.Windows.Forms.Label lblDepartment;
      private DevExpress.XtraEditors.LookUpEdit cboPeriods;
      private Jalbeno.Core.Forms.ExtendedPeriodPickerVertical extendedPeriodPickerVertical1;
   }
}
