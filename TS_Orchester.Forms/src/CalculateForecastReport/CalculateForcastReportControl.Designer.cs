namespace Jalbeno.Orchester.Forms.CalculateForecastReport
{
	partial class CalculateForcastReportControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblDepartment;
		private DevExpress.XtraEditors.LookUpEdit cboDepartments;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalculateForcastReportControl));
			this.lblDepartment = new System.Windows.Forms.Label();
			this.cboDepartments = new DevExpress.XtraEditors.LookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.cboDepartments.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDepartment
			// 
			resources.ApplyResources(this.lblDepartment, "lblDepartment");
			this.lblDepartment.Name = "lblDepartment";
			// 
			// cboDepartments
			// 
			resources.ApplyResources(this.cboDepartments, "cboDepartments");
			this.cboDepartments.Name = "cboDepartments";
			this.cboDepartments.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDepartments.Properties.Buttons"))))});
			// 
			// CalculateForcastReportControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cboDepartments);
			this.Controls.Add(this.lblDepartment);
			this.Name = "CalculateForcastReportControl";
			this.Load += new System.EventHandler(this.CalculateForcastReportControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.cboDepartments.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
