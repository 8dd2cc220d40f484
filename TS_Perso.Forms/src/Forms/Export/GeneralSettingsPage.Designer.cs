namespace Jalbeno.Perso.Forms.Export
{
	partial class GeneralSettingsPage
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
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettingsPage));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			this.lblDirectory = new System.Windows.Forms.Label();
			this.bsProfile = new System.Windows.Forms.BindingSource(this.components);
			this.folderTextBox = new Jalbeno.Framework.Forms.FolderTextBox();
			this.chkEmailExport = new System.Windows.Forms.CheckBox();
			this.ctrlDoubleList = new Jalbeno.Framework.Forms.Controls.ctrlDoubleList();
			this.bsMailing = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bsProfile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.folderTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsMailing)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDirectory
			// 
			resources.ApplyResources(this.lblDirectory, "lblDirectory");
			this.lblDirectory.Name = "lblDirectory";
			// 
			// folderTextBox
			// 
			resources.ApplyResources(this.folderTextBox, "folderTextBox");
			this.folderTextBox.Name = "folderTextBox";
			this.folderTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("folderTextBox.Properties.Buttons"))), resources.GetString("folderTextBox.Properties.Buttons1"), ((int)(resources.GetObject("folderTextBox.Properties.Buttons2"))), ((bool)(resources.GetObject("folderTextBox.Properties.Buttons3"))), ((bool)(resources.GetObject("folderTextBox.Properties.Buttons4"))), ((bool)(resources.GetObject("folderTextBox.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("folderTextBox.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("folderTextBox.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("folderTextBox.Properties.Buttons8"), resources.GetObject("folderTextBox.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("folderTextBox.Properties.Buttons10"))), ((bool)(resources.GetObject("folderTextBox.Properties.Buttons11"))))});
			// 
			// chkEmailExport
			// 
			resources.ApplyResources(this.chkEmailExport, "chkEmailExport");
			this.chkEmailExport.Name = "chkEmailExport";
			this.chkEmailExport.UseVisualStyleBackColor = true;
			// 
			// ctrlDoubleList
			// 
			this.ctrlDoubleList.BackColor = System.Drawing.Color.Transparent;
			this.ctrlDoubleList.HideSortButtions = false;
			resources.ApplyResources(this.ctrlDoubleList, "ctrlDoubleList");
			this.ctrlDoubleList.Name = "ctrlDoubleList";
			this.ctrlDoubleList.SourceHeader = "verfügbare Verteiler";
			this.ctrlDoubleList.TargetHeader = "ausgewählte Verteiler";
			// 
			// GeneralSettingsPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ctrlDoubleList);
			this.Controls.Add(this.chkEmailExport);
			this.Controls.Add(this.folderTextBox);
			this.Controls.Add(this.lblDirectory);
			this.Name = "GeneralSettingsPage";
			((System.ComponentModel.ISupportInitialize)(this.bsProfile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.folderTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsMailing)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblDirectory;
		private System.Windows.Forms.BindingSource bsProfile;
		private Jalbeno.Framework.Forms.FolderTextBox folderTextBox;
		private System.Windows.Forms.CheckBox chkEmailExport;
		private Framework.Forms.Controls.ctrlDoubleList ctrlDoubleList;
		private System.Windows.Forms.BindingSource bsMailing;



	}
}
