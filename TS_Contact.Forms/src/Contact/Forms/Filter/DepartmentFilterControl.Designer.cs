namespace Jalbeno.Contact.Forms.Filter
{
	partial class DepartmentFilterControl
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
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(DepartmentFilterControl));
			this.lblDate = new System.Windows.Forms.Label();
			this.dtpDate = new Framework.Forms.NullableDatePicker();
			this.ctrlDepartmentTreeView1 = new Core.Controls.Filter.ctrlDepartmentTreeView();
			this.cboEmployeeOrGuest = new DevExpress.XtraEditors.LookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.cboEmployeeOrGuest.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDate
			// 
			resources.ApplyResources(this.lblDate, "lblDate");
			this.lblDate.Name = "lblDate";
			// 
			// dtpDate
			// 
			this.dtpDate.AllowNullValue = false;
			resources.ApplyResources(this.dtpDate, "dtpDate");
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Value = null;
			// 
			// ctrlDepartmentTreeView1
			// 
			resources.ApplyResources(this.ctrlDepartmentTreeView1, "ctrlDepartmentTreeView1");
			this.ctrlDepartmentTreeView1.Name = "ctrlDepartmentTreeView1";
			this.ctrlDepartmentTreeView1.SelectionType = Core.Controls.Filter.TreeViewSelectionType.Check;
			this.ctrlDepartmentTreeView1.ShowBorder = true;
			// 
			// cboEmployeeOrGuest
			// 
			resources.ApplyResources(this.cboEmployeeOrGuest, "cboEmployeeOrGuest");
			this.cboEmployeeOrGuest.Name = "cboEmployeeOrGuest";
			this.cboEmployeeOrGuest.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit1.Properties.Buttons"))))});
			// 
			// DepartmentFilterControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cboEmployeeOrGuest);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.ctrlDepartmentTreeView1);
			this.Controls.Add(this.lblDate);
			this.Name = "DepartmentFilterControl";
			((System.ComponentModel.ISupportInitialize)(this.cboEmployeeOrGuest.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblDate;
		private Framework.Forms.NullableDatePicker dtpDate;
		private Core.Controls.Filter.ctrlDepartmentTreeView ctrlDepartmentTreeView1;
		private DevExpress.XtraEditors.LookUpEdit cboEmployeeOrGuest;
	}
}
