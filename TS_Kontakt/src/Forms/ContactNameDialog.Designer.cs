namespace Jalbeno.Kontakt.Forms {
	partial class ContactNameDialog {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactNameDialog));
			this.txtFirstname = new System.Windows.Forms.TextBox();
			this.cboGender = new DevExpress.XtraEditors.LookUpEdit();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtFirstNameShort = new System.Windows.Forms.TextBox();
			this.lblGender = new System.Windows.Forms.Label();
			this.lblFirstNameShortDescription = new System.Windows.Forms.Label();
			this.lblFirstNameShort = new System.Windows.Forms.Label();
			this.lblFirstName = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblCivilName = new System.Windows.Forms.Label();
			this.lblCivilFirstName = new System.Windows.Forms.Label();
			this.txtCivilName = new System.Windows.Forms.TextBox();
			this.txtCivilFirstName = new System.Windows.Forms.TextBox();
			this.lblMatchCode = new System.Windows.Forms.Label();
			this.txtMatchCode = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.bsPersonal = new System.Windows.Forms.BindingSource(this.components);
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.lblCivilNames = new System.Windows.Forms.LabelWithDivider();
			this.bsPersonalDetails = new System.Windows.Forms.BindingSource(this.components);
			this.lblNames = new System.Windows.Forms.LabelWithDivider();
			this.lblMisc = new System.Windows.Forms.LabelWithDivider();
			this.txtMiddleNames = new System.Windows.Forms.TextBox();
			this.lblMiddleNames = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.cboGender.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsPersonal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsPersonalDetails)).BeginInit();
			this.SuspendLayout();
			// 
			// txtFirstname
			// 
			resources.ApplyResources(this.txtFirstname, "txtFirstname");
			this.txtFirstname.Name = "txtFirstname";
			// 
			// cboGender
			// 
			resources.ApplyResources(this.cboGender, "cboGender");
			((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.cboGender.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboGender.Properties.Buttons"))))});
			this.cboGender.Name = "cboGender";
			// 
			// txtName
			// 
			resources.ApplyResources(this.txtName, "txtName");
			this.txtName.Name = "txtName";
			// 
			// txtFirstNameShort
			// 
			resources.ApplyResources(this.txtFirstNameShort, "txtFirstNameShort");
			this.txtFirstNameShort.Name = "txtFirstNameShort";
			// 
			// lblGender
			// 
			resources.ApplyResources(this.lblGender, "lblGender");
			this.lblGender.Name = "lblGender";
			// 
			// lblFirstNameShortDescription
			// 
			resources.ApplyResources(this.lblFirstNameShortDescription, "lblFirstNameShortDescription");
			this.lblFirstNameShortDescription.Name = "lblFirstNameShortDescription";
			// 
			// lblFirstNameShort
			// 
			resources.ApplyResources(this.lblFirstNameShort, "lblFirstNameShort");
			this.lblFirstNameShort.Name = "lblFirstNameShort";
			// 
			// lblFirstName
			// 
			resources.ApplyResources(this.lblFirstName, "lblFirstName");
			this.lblFirstName.Name = "lblFirstName";
			// 
			// lblName
			// 
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.Name = "lblName";
			// 
			// lblCivilName
			// 
			resources.ApplyResources(this.lblCivilName, "lblCivilName");
			this.lblCivilName.Name = "lblCivilName";
			// 
			// lblCivilFirstName
			// 
			resources.ApplyResources(this.lblCivilFirstName, "lblCivilFirstName");
			this.lblCivilFirstName.Name = "lblCivilFirstName";
			// 
			// txtCivilName
			// 
			resources.ApplyResources(this.txtCivilName, "txtCivilName");
			this.txtCivilName.Name = "txtCivilName";
			// 
			// txtCivilFirstName
			// 
			resources.ApplyResources(this.txtCivilFirstName, "txtCivilFirstName");
			this.txtCivilFirstName.Name = "txtCivilFirstName";
			// 
			// lblMatchCode
			// 
			resources.ApplyResources(this.lblMatchCode, "lblMatchCode");
			this.lblMatchCode.Name = "lblMatchCode";
			// 
			// txtMatchCode
			// 
			resources.ApplyResources(this.txtMatchCode, "txtMatchCode");
			this.txtMatchCode.Name = "txtMatchCode";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			// 
			// txtTitle
			// 
			resources.ApplyResources(this.txtTitle, "txtTitle");
			this.txtTitle.Name = "txtTitle";
			// 
			// lblCivilNames
			// 
			resources.ApplyResources(this.lblCivilNames, "lblCivilNames");
			this.lblCivilNames.Name = "lblCivilNames";
			// 
			// lblNames
			// 
			resources.ApplyResources(this.lblNames, "lblNames");
			this.lblNames.Name = "lblNames";
			// 
			// lblMisc
			// 
			resources.ApplyResources(this.lblMisc, "lblMisc");
			this.lblMisc.Name = "lblMisc";
			// 
			// txtMiddleNames
			// 
			resources.ApplyResources(this.txtMiddleNames, "txtMiddleNames");
			this.txtMiddleNames.Name = "txtMiddleNames";
			// 
			// lblMiddleNames
			// 
			resources.ApplyResources(this.lblMiddleNames, "lblMiddleNames");
			this.lblMiddleNames.Name = "lblMiddleNames";
			// 
			// ContactNameDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.txtMiddleNames);
			this.Controls.Add(this.lblMiddleNames);
			this.Controls.Add(this.txtFirstNameShort);
			this.Controls.Add(this.txtMatchCode);
			this.Controls.Add(this.lblMisc);
			this.Controls.Add(this.lblNames);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtCivilName);
			this.Controls.Add(this.txtCivilFirstName);
			this.Controls.Add(this.lblCivilNames);
			this.Controls.Add(this.lblCivilFirstName);
			this.Controls.Add(this.lblCivilName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblMatchCode);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblFirstName);
			this.Controls.Add(this.lblFirstNameShort);
			this.Controls.Add(this.lblFirstNameShortDescription);
			this.Controls.Add(this.lblGender);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.cboGender);
			this.Controls.Add(this.txtFirstname);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ContactNameDialog";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ContactNameDialog_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.cboGender.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsPersonal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsPersonalDetails)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
