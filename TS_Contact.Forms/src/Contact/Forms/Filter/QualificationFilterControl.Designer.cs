namespace Jalbeno.Contact.Forms.Filter
{
	partial class QualificationFilterControl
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
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(QualificationFilterControl));
			this.ctrlQualificationTreeView1 = new Core.Controls.Filter.ctrlQualificationTreeView();
			this.SuspendLayout();
			// 
			// ctrlQualificationTreeView1
			// 
			resources.ApplyResources(this.ctrlQualificationTreeView1, "ctrlQualificationTreeView1");
			this.ctrlQualificationTreeView1.Name = "ctrlQualificationTreeView1";
			this.ctrlQualificationTreeView1.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Check;
			this.ctrlQualificationTreeView1.ShowBorder = true;
			// 
			// QualificationFilterControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ctrlQualificationTreeView1);
			this.Name = "QualificationFilterControl";
			this.ResumeLayout(false);

		}

		#endregion

		private Core.Controls.Filter.ctrlQualificationTreeView ctrlQualificationTreeView1;
	}
}
