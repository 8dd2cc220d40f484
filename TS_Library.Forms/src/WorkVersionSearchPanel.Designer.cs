namespace Jalbeno.Library.Forms.Works
{
    partial class WorkVersionSearchPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LookUpEdit cboAuthor;
        private System.Windows.Forms.TextBox txtDebutYear;
        private DevExpress.XtraEditors.LookUpEdit cboLanguage;
        private System.Windows.Forms.TextBox txtOriginalTitle;
        private System.Windows.Forms.TextBox txtSubTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private DevExpress.XtraEditors.LookUpEdit cboPublisher;
        private System.Windows.Forms.TextBox txtCatalogNumber;
        private System.Windows.Forms.TextBox txtPublicationYear;
        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.Label lblCatalogNumber;
        private System.Windows.Forms.Label lblPublicationYear;
        private System.Windows.Forms.Label lblPublisher;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblSubTitle;
        private System.Windows.Forms.Label lblOriginalTitle;
        private System.Windows.Forms.Label lblCreators;
        private System.Windows.Forms.Label lblDebutYear;
        private System.Windows.Forms.Label lblLanguageCode;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox txtSearchText;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource bsFilter;
        private DevExpress.XtraEditors.LookUpEdit cboGenre;
        private System.Windows.Forms.Label lblGenre;
        private System.Windows.Forms.Label lblTonality;
        private System.Windows.Forms.TextBox txtTonality;
        private System.Windows.Forms.TextBox txtOpusNumber;
        private System.Windows.Forms.Label lblOpusNumber;
        private System.Windows.Forms.TextBox txtISMN;
        private System.Windows.Forms.Label lblISMN;
        private System.Windows.Forms.TextBox txtOrderNumber;
        private System.Windows.Forms.Label lblOrderNumber;
        private DevExpress.XtraEditors.CheckEdit chkShowDetailedSearch;
        private System.Windows.Forms.TextBox txtSetNumber;
        private System.Windows.Forms.Label label2;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkVersionSearchPanel));
            this.cboAuthor = new DevExpress.XtraEditors.LookUpEdit();
            this.txtDebutYear = new System.Windows.Forms.TextBox();
            this.cboLanguage = new DevExpress.XtraEditors.LookUpEdit();
            this.txtOriginalTitle = new System.Windows.Forms.TextBox();
            this.txtSubTitle = new System.Windows.Forms.TextBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.cboPublisher = new DevExpress.XtraEditors.LookUpEdit();
            this.txtCatalogNumber = new System.Windows.Forms.TextBox();
            this.txtPublicationYear = new System.Windows.Forms.TextBox();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.lblCatalogNumber = new System.Windows.Forms.Label();
            this.lblPublicationYear = new System.Windows.Forms.Label();
            this.lblPublisher = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblSubTitle = new System.Windows.Forms.Label();
            this.lblOriginalTitle = new System.Windows.Forms.Label();
            this.lblCreators = new System.Windows.Forms.Label();
            this.lblDebutYear = new System.Windows.Forms.Label();
            this.lblLanguageCode = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chkShowDetailedSearch = new DevExpress.XtraEditors.CheckEdit();
            this.txtSearchText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSetNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOrderNumber = new System.Windows.Forms.TextBox();
            this.lblOrderNumber = new System.Windows.Forms.Label();
            this.txtISMN = new System.Windows.Forms.TextBox();
            this.lblISMN = new System.Windows.Forms.Label();
            this.txtOpusNumber = new System.Windows.Forms.TextBox();
            this.lblOpusNumber = new System.Windows.Forms.Label();
            this.lblTonality = new System.Windows.Forms.Label();
            this.txtTonality = new System.Windows.Forms.TextBox();
            this.cboGenre = new DevExpress.XtraEditors.LookUpEdit();
            this.lblGenre = new System.Windows.Forms.Label();
            this.bsFilter = new System.Windows.Forms.BindingSource();
            ((System.ComponentModel.ISupportInitialize)(this.cboAuthor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPublisher.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowDetailedSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboGenre.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // cboAuthor
            // 
            resources.ApplyResources(this.cboAuthor, "cboAuthor");
            this.cboAuthor.Name = "cboAuthor";
            this.cboAuthor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboAuthor.Properties.Buttons"))))});
            // 
            // txtDebutYear
            // 
            resources.ApplyResources(this.txtDebutYear, "txtDebutYear");
            this.txtDebutYear.Name = "txtDebutYear";
            // 
            // cboLanguage
            // 
            resources.ApplyResources(this.cboLanguage, "cboLanguage");
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboLanguage.Properties.Buttons"))))});
            // 
            // txtOriginalTitle
            // 
            resources.ApplyResources(this.txtOriginalTitle, "txtOriginalTitle");
            this.txtOriginalTitle.Name = "txtOriginalTitle";
            // 
            // txtSubTitle
            // 
            resources.ApplyResources(this.txtSubTitle, "txtSubTitle");
            this.txtSubTitle.Name = "txtSubTitle";
            // 
            // txtTitle
            // 
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.Name = "txtTitle";
            // 
            // cboPublisher
            // 
            resources.ApplyResources(this.cboPublisher, "cboPublisher");
            this.cboPublisher.Name = "cboPublisher";
            this.cboPublisher.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPublisher.Properties.Buttons"))))});
            // 
            // txtCatalogNumber
            // 
            resources.ApplyResources(this.txtCatalogNumber, "txtCatalogNumber");
            this.txtCatalogNumber.Name = "txtCatalogNumber";
            // 
            // txtPublicationYear
            // 
            resources.ApplyResources(this.txtPublicationYear, "txtPublicationYear");
            this.txtPublicationYear.Name = "txtPublicationYear";
            // 
            // txtVersion
            // 
            resources.ApplyResources(this.txtVersion, "txtVersion");
            this.txtVersion.Name = "txtVersion";
            // 
            // lblCatalogNumber
            // 
            resources.ApplyResources(this.lblCatalogNumber, "lblCatalogNumber");
            this.lblCatalogNumber.Name = "lblCatalogNumber";
            // 
            // lblPublicationYear
            // 
            resources.ApplyResources(this.lblPublicationYear, "lblPublicationYear");
            this.lblPublicationYear.Name = "lblPublicationYear";
            // 
            // lblPublisher
            // 
            resources.ApplyResources(this.lblPublisher, "lblPublisher");
            this.lblPublisher.Name = "lblPublisher";
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Name = "lblVersion";
            // 
            // lblSubTitle
            // 
            resources.ApplyResources(this.lblSubTitle, "lblSubTitle");
            this.lblSubTitle.Name = "lblSubTitle";
            // 
            // lblOriginalTitle
            // 
            resources.ApplyResources(this.lblOriginalTitle, "lblOriginalTitle");
            this.lblOriginalTitle.Name = "lblOriginalTitle";
            // 
            // lblCreators
            // 
            resources.ApplyResources(this.lblCreators, "lblCreators");
            this.lblCreators.Name = "lblCreators";
            // 
            // lblDebutYear
            // 
            resources.ApplyResources(this.lblDebutYear, "lblDebutYear");
            this.lblDebutYear.Name = "lblDebutYear";
            // 
            // lblLanguageCode
            // 
            resources.ApplyResources(this.lblLanguageCode, "lblLanguageCode");
            this.lblLanguageCode.Name = "lblLanguageCode";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chkShowDetailedSearch);
            this.splitContainer1.Panel1.Controls.Add(this.txtSearchText);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.txtSetNumber);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.txtOrderNumber);
            this.splitContainer1.Panel2.Controls.Add(this.lblOrderNumber);
            this.splitContainer1.Panel2.Controls.Add(this.txtISMN);
            this.splitContainer1.Panel2.Controls.Add(this.lblISMN);
            this.splitContainer1.Panel2.Controls.Add(this.txtOpusNumber);
            this.splitContainer1.Panel2.Controls.Add(this.lblOpusNumber);
            this.splitContainer1.Panel2.Controls.Add(this.lblTonality);
            this.splitContainer1.Panel2.Controls.Add(this.txtTonality);
            this.splitContainer1.Panel2.Controls.Add(this.cboGenre);
            this.splitContainer1.Panel2.Controls.Add(this.lblGenre);
            this.splitContainer1.Panel2.Controls.Add(this.txtTitle);
            this.splitContainer1.Panel2.Controls.Add(this.lblTitle);
            this.splitContainer1.Panel2.Controls.Add(this.cboAuthor);
            this.splitContainer1.Panel2.Controls.Add(this.lblLanguageCode);
            this.splitContainer1.Panel2.Controls.Add(this.txtDebutYear);
            this.splitContainer1.Panel2.Controls.Add(this.lblDebutYear);
            this.splitContainer1.Panel2.Controls.Add(this.cboLanguage);
            this.splitContainer1.Panel2.Controls.Add(this.txtOriginalTitle);
            this.splitContainer1.Panel2.Controls.Add(this.lblCreators);
            this.splitContainer1.Panel2.Controls.Add(this.lblOriginalTitle);
            this.splitContainer1.Panel2.Controls.Add(this.txtSubTitle);
            this.splitContainer1.Panel2.Controls.Add(this.lblSubTitle);
            this.splitContainer1.Panel2.Controls.Add(this.lblVersion);
            this.splitContainer1.Panel2.Controls.Add(this.cboPublisher);
            this.splitContainer1.Panel2.Controls.Add(this.lblPublisher);
            this.splitContainer1.Panel2.Controls.Add(this.lblPublicationYear);
            this.splitContainer1.Panel2.Controls.Add(this.txtCatalogNumber);
            this.splitContainer1.Panel2.Controls.Add(this.lblCatalogNumber);
            this.splitContainer1.Panel2.Controls.Add(this.txtPublicationYear);
            this.splitContainer1.Panel2.Controls.Add(this.txtVersion);
            // 
            // chkShowDetailedSearch
            // 
            resources.ApplyResources(this.chkShowDetailedSearch, "chkShowDetailedSearch");
            this.chkShowDetailedSearch.Name = "chkShowDetailedSearch";
            this.chkShowDetailedSearch.Properties.AllowFocused = false;
            this.chkShowDetailedSearch.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkShowDetailedSearch.Properties.Appearance.Font")));
            this.chkShowDetailedSearch.Properties.Appearance.Options.UseFont = true;
            this.chkShowDetailedSearch.Properties.AutoWidth = true;
            this.chkShowDetailedSearch.Properties.Caption = resources.GetString("chkShowDetailedSearch.Properties.Caption");
            this.chkShowDetailedSearch.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.chkShowDetailedSearch.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("chkShowDetailedSearch.Properties.GlyphAlignment")));
            this.chkShowDetailedSearch.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkShowDetailedSearch.Properties.PictureChecked = ((System.Drawing.Image)(resources.GetObject("chkShowDetailedSearch.Properties.PictureChecked")));
            this.chkShowDetailedSearch.Properties.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("chkShowDetailedSearch.Properties.PictureUnchecked")));
            this.chkShowDetailedSearch.CheckedChanged += new System.EventHandler(this.chkShowDetailedSearch_CheckedChanged);
            // 
            // txtSearchText
            // 
            resources.ApplyResources(this.txtSearchText, "txtSearchText");
            this.txtSearchText.Name = "txtSearchText";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtSetNumber
            // 
            resources.ApplyResources(this.txtSetNumber, "txtSetNumber");
            this.txtSetNumber.Name = "txtSetNumber";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtOrderNumber
            // 
            resources.ApplyResources(this.txtOrderNumber, "txtOrderNumber");
            this.txtOrderNumber.Name = "txtOrderNumber";
            // 
            // lblOrderNumber
            // 
            resources.ApplyResources(this.lblOrderNumber, "lblOrderNumber");
            this.lblOrderNumber.Name = "lblOrderNumber";
            // 
            // txtISMN
            // 
            resources.ApplyResources(this.txtISMN, "txtISMN");
            this.txtISMN.Name = "txtISMN";
            // 
            // lblISMN
            // 
            resources.ApplyResources(this.lblISMN, "lblISMN");
            this.lblISMN.Name = "lblISMN";
            // 
            // txtOpusNumber
            // 
            resources.ApplyResources(this.txtOpusNumber, "txtOpusNumber");
            this.txtOpusNumber.Name = "txtOpusNumber";
            // 
            // lblOpusNumber
            // 
            resources.ApplyResources(this.lblOpusNumber, "lblOpusNumber");
            this.lblOpusNumber.Name = "lblOpusNumber";
            // 
            // lblTonality
            // 
            resources.ApplyResources(this.lblTonality, "lblTonality");
            this.lblTonality.Name = "lblTonality";
            // 
            // txtTonality
            // 
            this.txtTonality.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtTonality.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources(this.txtTonality, "txtTonality");
            this.txtTonality.Name = "txtTonality";
            // 
            // cboGenre
            // 
            resources.ApplyResources(this.cboGenre, "cboGenre");
            this.cboGenre.Name = "cboGenre";
            this.cboGenre.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboGenre.Properties.Buttons"))))});
            // 
            // lblGenre
            // 
            resources.ApplyResources(this.lblGenre, "lblGenre");
            this.lblGenre.Name = "lblGenre";
            // 
            // WorkVersionSearchPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "WorkVersionSearchPanel";
            ((System.ComponentModel.ISupportInitialize)(this.cboAuthor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPublisher.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkShowDetailedSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboGenre.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilter)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
