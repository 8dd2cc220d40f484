namespace Jalbeno.Library.Forms.Works
{
	partial class CreateWorkDialog
	{
		System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateWorkDialog));
			lblOriginalTitle = new System.Windows.Forms.Label();
			lblTitle = new System.Windows.Forms.Label();
			txtOriginalTitle = new System.Windows.Forms.TextBox();
			txtTitle = new System.Windows.Forms.TextBox();
			btnOk = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			bsWork = new System.Windows.Forms.BindingSource(components);
			cboGenre = new DevExpress.XtraEditors.LookUpEdit();
			lblGenre = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(bsWork)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(cboGenre.Properties)).BeginInit();
			SuspendLayout();
			// 
			// lblOriginalTitle
			// 
			resources.ApplyResources(lblOriginalTitle, "lblOriginalTitle");
			lblOriginalTitle.Name = "lblOriginalTitle";
			// 
			// lblTitle
			// 
			resources.ApplyResources(lblTitle, "lblTitle");
			lblTitle.Name = "lblTitle";
			// 
			// txtOriginalTitle
			// 
			resources.ApplyResources(txtOriginalTitle, "txtOriginalTitle");
			txtOriginalTitle.Name = "txtOriginalTitle";
			// 
			// txtTitle
			// 
			resources.ApplyResources(txtTitle, "txtTitle");
			txtTitle.Name = "txtTitle";
			// 
			// btnOk
			// 
			resources.ApplyResources(btnOk, "btnOk");
			btnOk.Name = "btnOk";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new System.EventHandler(btnOk_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.Name = "btnCancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			// 
			// cboGenre
			// 
			resources.ApplyResources(cboGenre, "cboGenre");
			cboGenre.Name = "cboGenre";
			cboGenre.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboGenre.Properties.Buttons"))))});
			// 
			// lblGenre
			// 
			resources.ApplyResources(lblGenre, "lblGenre");
			lblGenre.Name = "lblGenre";
			// 
			// CreateWorkDialog
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(cboGenre);
			Controls.Add(lblGenre);
			Controls.Add(btnCancel);
			Controls.Add(btnOk);
			Controls.Add(txtTitle);
			Controls.Add(txtOriginalTitle);
			Controls.Add(lblTitle);
			Controls.Add(lblOriginalTitle);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "CreateWorkDialog";
			Load += new System.EventHandler(CreateWorkDialog_Load);
			((System.ComponentModel.ISupportInitialize)(bsWork)).EndInit();
			((System.ComponentModel.ISupportInitialize)(cboGenre.Properties)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		System.Windows.Forms.Label lblOriginalTitle;
		System.Windows.Forms.Label lblTitle;
		System.Windows.Forms.TextBox txtOriginalTitle;
		System.Windows.Forms.TextBox txtTitle;
		System.Windows.Forms.Button btnOk;
		System.Windows.Forms.Button btnCancel;
		System.Windows.Forms.BindingSource bsWork;
		DevExpress.XtraEditors.LookUpEdit cboGenre;
		System.Windows.Forms.Label lblGenre;
	}
}
