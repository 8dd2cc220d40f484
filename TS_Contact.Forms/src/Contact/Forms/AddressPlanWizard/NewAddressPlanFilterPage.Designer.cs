namespace Jalbeno.Contact.Forms.AddressPlanWizard {
    partial class NewAddressPlanFilterPage {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAddressPlanFilterPage));
			this.cboActiveInactive = new Jalbeno.Framework.Forms.MultiColumnComboBox();
			this.lblActivFilter = new System.Windows.Forms.Label();
			this.lblGender = new System.Windows.Forms.Label();
			this.lblContract = new System.Windows.Forms.Label();
			this.chkWithBirthday = new System.Windows.Forms.CheckBox();
			this.bsData = new System.Windows.Forms.BindingSource(this.components);
			this.cboGender = new Jalbeno.Framework.Forms.MultiColumnComboBox();
			this.cboContract = new Jalbeno.Framework.Forms.MultiColumnComboBox();
			this.ctrlContactCategoryTreeView1 = new Jalbeno.Core.Controls.Filter.ctrlContactCategoryTreeView();
			((System.ComponentModel.ISupportInitialize)(this.bsData)).BeginInit();
			this.SuspendLayout();
			// 
			// cboActiveInactive
			// 
			this.cboActiveInactive.AllowNull = false;
			this.cboActiveInactive.AutoComplete = false;
			this.cboActiveInactive.AutoDropdown = false;
			this.cboActiveInactive.BackColorEven = System.Drawing.Color.White;
			this.cboActiveInactive.BackColorOdd = System.Drawing.Color.White;
			this.cboActiveInactive.ColumnWidthDefault = 75;
			this.cboActiveInactive.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cboActiveInactive.ExtendLastColumn = false;
			this.cboActiveInactive.FormattingEnabled = true;
			this.cboActiveInactive.LinkedColumnIndex = 0;
			this.cboActiveInactive.LinkedTextBox = null;
			resources.ApplyResources(this.cboActiveInactive, "cboActiveInactive");
			this.cboActiveInactive.Name = "cboActiveInactive";
			this.cboActiveInactive.NoAutoCompleteEvent = false;
			// 
			// lblActivFilter
			// 
			resources.ApplyResources(this.lblActivFilter, "lblActivFilter");
			this.lblActivFilter.Name = "lblActivFilter";
			// 
			// lblGender
			// 
			resources.ApplyResources(this.lblGender, "lblGender");
			this.lblGender.Name = "lblGender";
			// 
			// lblContract
			// 
			resources.ApplyResources(this.lblContract, "lblContract");
			this.lblContract.Name = "lblContract";
			// 
			// chkWithBirthday
			// 
			resources.ApplyResources(this.chkWithBirthday, "chkWithBirthday");
			this.chkWithBirthday.Name = "chkWithBirthday";
			this.chkWithBirthday.UseVisualStyleBackColor = true;
			// 
			// cboGender
			// 
			this.cboGender.AllowNull = false;
			this.cboGender.AutoComplete = false;
			this.cboGender.AutoDropdown = false;
			this.cboGender.BackColorEven = System.Drawing.Color.White;
			this.cboGender.BackColorOdd = System.Drawing.Color.White;
			this.cboGender.ColumnWidthDefault = 75;
			this.cboGender.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cboGender.ExtendLastColumn = false;
			this.cboGender.FormattingEnabled = true;
			this.cboGender.LinkedColumnIndex = 0;
			this.cboGender.LinkedTextBox = null;
			resources.ApplyResources(this.cboGender, "cboGender");
			this.cboGender.Name = "cboGender";
			this.cboGender.NoAutoCompleteEvent = false;
			// 
			// cboContract
			// 
			this.cboContract.AllowNull = false;
			this.cboContract.AutoComplete = false;
			this.cboContract.AutoDropdown = false;
			this.cboContract.BackColorEven = System.Drawing.Color.White;
			this.cboContract.BackColorOdd = System.Drawing.Color.White;
			this.cboContract.ColumnWidthDefault = 75;
			this.cboContract.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cboContract.ExtendLastColumn = false;
			this.cboContract.FormattingEnabled = true;
			this.cboContract.LinkedColumnIndex = 0;
			this.cboContract.LinkedTextBox = null;
			resources.ApplyResources(this.cboContract, "cboContract");
			this.cboContract.Name = "cboContract";
			this.cboContract.NoAutoCompleteEvent = false;
			// 
			// ctrlContactCategoryTreeView1
			// 
			resources.ApplyResources(this.ctrlContactCategoryTreeView1, "ctrlContactCategoryTreeView1");
			this.ctrlContactCategoryTreeView1.Name = "ctrlContactCategoryTreeView1";
			this.ctrlContactCategoryTreeView1.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.CheckBox;
			this.ctrlContactCategoryTreeView1.ShowBorder = true;
			// 
			// NewAddressPlanFilterPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ctrlContactCategoryTreeView1);
			this.Controls.Add(this.cboContract);
			this.Controls.Add(this.cboGender);
			this.Controls.Add(this.lblContract);
			this.Controls.Add(this.lblGender);
			this.Controls.Add(this.lblActivFilter);
			this.Controls.Add(this.cboActiveInactive);
			this.Controls.Add(this.chkWithBirthday);
			this.Name = "NewAddressPlanFilterPage";
			this.Load += new System.EventHandler(this.NewAddressPlanFilterPage_Load);
			((System.ComponentModel.ISupportInitialize)(this.bsData)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private Jalbeno.Framework.Forms.MultiColumnComboBox cboActiveInactive;
        private System.Windows.Forms.Label lblActivFilter;
        private System.Windows.Forms.Label lblGender;
        private System.Windows.Forms.Label lblContract;
        private System.Windows.Forms.CheckBox chkWithBirthday;
        private System.Windows.Forms.BindingSource bsData;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboGender;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboContract;
        private Core.Controls.Filter.ctrlContactCategoryTreeView ctrlContactCategoryTreeView1;
    }
}
