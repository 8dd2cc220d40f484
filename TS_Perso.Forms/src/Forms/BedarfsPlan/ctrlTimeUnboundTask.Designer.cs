namespace Jalbeno.Perso.Forms.BedarfsPlan
{
	partial class ctrlTimeUnBoundTask
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlTimeUnBoundTask));
			this.lblLength = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblTemplate = new System.Windows.Forms.Label();
			this.lblEnd = new System.Windows.Forms.Label();
			this.lblStart = new System.Windows.Forms.Label();
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.dtpEnd = new System.Windows.Forms.DateTimePicker();
			this.ctrlHourMinutePicker = new Jalbeno.Framework.Forms.Controls.ctrlHourMinutePicker();
			this.cboTemplate = new Jalbeno.Framework.Forms.MultiColumnComboBox();
			this.SuspendLayout();
			// 
			// lblLength
			// 
			resources.ApplyResources(this.lblLength, "lblLength");
			this.lblLength.Name = "lblLength";
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// txtDescription
			// 
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.Name = "txtDescription";
			// 
			// lblTemplate
			// 
			resources.ApplyResources(this.lblTemplate, "lblTemplate");
			this.lblTemplate.Name = "lblTemplate";
			// 
			// lblEnd
			// 
			resources.ApplyResources(this.lblEnd, "lblEnd");
			this.lblEnd.Name = "lblEnd";
			// 
			// lblStart
			// 
			resources.ApplyResources(this.lblStart, "lblStart");
			this.lblStart.Name = "lblStart";
			// 
			// dtpStart
			// 
			resources.ApplyResources(this.dtpStart, "dtpStart");
			this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpStart.Name = "dtpStart";
			// 
			// dtpEnd
			// 
			resources.ApplyResources(this.dtpEnd, "dtpEnd");
			this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpEnd.Name = "dtpEnd";
			// 
			// ctrlHourMinutePicker
			// 
			resources.ApplyResources(this.ctrlHourMinutePicker, "ctrlHourMinutePicker");
			this.ctrlHourMinutePicker.DateTimeValue = new System.DateTime(((long)(0)));
			this.ctrlHourMinutePicker.HoursMaxValue = int.MaxValue;
			this.ctrlHourMinutePicker.MaximumSize = new System.Drawing.Size(500, 20);
			this.ctrlHourMinutePicker.MinimumSize = new System.Drawing.Size(50, 20);
			this.ctrlHourMinutePicker.Name = "ctrlHourMinutePicker";
			this.ctrlHourMinutePicker.TimeSpan = System.TimeSpan.Parse("00:00:00");
			this.ctrlHourMinutePicker.TotalHours = 0D;
			this.ctrlHourMinutePicker.TotalMinutes = 0;
			// 
			// cboTemplate
			// 
			this.cboTemplate.AllowNull = true;
			resources.ApplyResources(this.cboTemplate, "cboTemplate");
			this.cboTemplate.AutoComplete = false;
			this.cboTemplate.AutoDropdown = false;
			this.cboTemplate.BackColorEven = System.Drawing.Color.White;
			this.cboTemplate.BackColorOdd = System.Drawing.Color.White;
			this.cboTemplate.ColumnWidthDefault = 75;
			this.cboTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cboTemplate.ExtendLastColumn = false;
			this.cboTemplate.FormattingEnabled = true;
			this.cboTemplate.LinkedColumnIndex = 0;
			this.cboTemplate.LinkedTextBox = null;
			this.cboTemplate.Name = "cboTemplate";
			this.cboTemplate.NoAutoCompleteEvent = false;
			// 
			// ctrlTimeUnBoundTask
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ctrlHourMinutePicker);
			this.Controls.Add(this.dtpEnd);
			this.Controls.Add(this.dtpStart);
			this.Controls.Add(this.lblEnd);
			this.Controls.Add(this.lblStart);
			this.Controls.Add(this.lblLength);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblTemplate);
			this.Controls.Add(this.cboTemplate);
			this.Name = "ctrlTimeUnBoundTask";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblLength;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label lblTemplate;
		private Jalbeno.Framework.Forms.MultiColumnComboBox cboTemplate;
		private System.Windows.Forms.Label lblEnd;
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.DateTimePicker dtpStart;
		private System.Windows.Forms.DateTimePicker dtpEnd;
		private Jalbeno.Framework.Forms.Controls.ctrlHourMinutePicker ctrlHourMinutePicker;
	}
}
