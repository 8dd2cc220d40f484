using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Language;
using Jalbeno.Framework.Tools;


namespace Jalbeno.Library.Forms.Works {
  partial class WorkVersionBasicDataControl {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private global::System.ComponentModel.IContainer components = null;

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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(WorkVersionBasicDataControl));
      this.lblPublisher = new global::System.Windows.Forms.Label();
      this.lblPublicationYear = new global::System.Windows.Forms.Label();
      this.lblCatalogNumber = new global::System.Windows.Forms.Label();
      this.txtPublicationYear = new global::System.Windows.Forms.TextBox();
      this.txtCatalogNumber = new global::System.Windows.Forms.TextBox();
      this.cboPublisher = new global::DevExpress.XtraEditors.LookUpEdit();
      this.bsData = new global::System.Windows.Forms.BindingSource();
      this.txtNote = new global::System.Windows.Forms.TextBox();
      this.lblNote = new global::System.Windows.Forms.Label();
      this.lblDuration = new global::System.Windows.Forms.Label();
      this.teDuration = new global::DevExpress.XtraEditors.TimeEdit();
      this.txtSetNumber = new global::System.Windows.Forms.TextBox();
      this.lblSetNumber = new global::System.Windows.Forms.Label();
      this.txtISMN = new global::System.Windows.Forms.TextBox();
      this.lblISMN = new global::System.Windows.Forms.Label();
      this.txtOrderNumber = new global::System.Windows.Forms.TextBox();
      this.lblOrderNumber = new global::System.Windows.Forms.Label();
      this.txtOpusNumber = new global::System.Windows.Forms.TextBox();
      this.lblOpusNumber = new global::System.Windows.Forms.Label();
      this.txtPurchaseNote = new global::System.Windows.Forms.TextBox();
      this.lblPurchaseNote = new global::System.Windows.Forms.Label();
      this.txtLanguageCodes = new global::System.Windows.Forms.TextBox();
      this.lblLanguages = new global::System.Windows.Forms.Label();
      this.nudRoyaltyPercentage = new global::System.Windows.Forms.NumericUpDown();
      this.lblRoyaltyPercentage = new global::System.Windows.Forms.Label();
      ((global::System.ComponentModel.ISupportInitialize)(this.cboPublisher.Properties)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.bsData)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.teDuration.Properties)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.nudRoyaltyPercentage)).BeginInit();
      this.SuspendLayout();
      // 
      // lblPublisher
      // 
      resources.ApplyResources(this.lblPublisher, "lblPublisher");
      this.lblPublisher.Name = "lblPublisher";
      // 
      // lblPublicationYear
      // 
      resources.ApplyResources(this.lblPublicationYear, "lblPublicationYear");
      this.lblPublicationYear.Name = "lblPublicationYear";
      // 
      // lblCatalogNumber
      // 
      resources.ApplyResources(this.lblCatalogNumber, "lblCatalogNumber");
      this.lblCatalogNumber.Name = "lblCatalogNumber";
      // 
      // txtPublicationYear
      // 
      resources.ApplyResources(this.txtPublicationYear, "txtPublicationYear");
      this.txtPublicationYear.Name = "txtPublicationYear";
      // 
      // txtCatalogNumber
      // 
      resources.ApplyResources(this.txtCatalogNumber, "txtCatalogNumber");
      this.txtCatalogNumber.Name = "txtCatalogNumber";
      // 
      // cboPublisher
      // 
      resources.ApplyResources(this.cboPublisher, "cboPublisher");
      this.cboPublisher.Name = "cboPublisher";
      this.cboPublisher.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPublisher.Properties.Buttons"))))});
      // 
      // txtNote
      // 
      resources.ApplyResources(this.txtNote, "txtNote");
      this.txtNote.Name = "txtNote";
      // 
      // lblNote
      // 
      resources.ApplyResources(this.lblNote, "lblNote");
      this.lblNote.Name = "lblNote";
      // 
      // lblDuration
      // 
      resources.ApplyResources(this.lblDuration, "lblDuration");
      this.lblDuration.Name = "lblDuration";
      // 
      // teDuration
      // 
      resources.ApplyResources(this.teDuration, "teDuration");
      this.teDuration.Name = "teDuration";
      this.teDuration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.teDuration.Properties.Mask.EditMask = resources.GetString("teDuration.Properties.Mask.EditMask");
      this.teDuration.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teDuration.Properties.Mask.MaskType")));
      this.teDuration.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teDuration.Properties.Mask.UseMaskAsDisplayFormat")));
      // 
      // txtSetNumber
      // 
      resources.ApplyResources(this.txtSetNumber, "txtSetNumber");
      this.txtSetNumber.Name = "txtSetNumber";
      // 
      // lblSetNumber
      // 
      resources.ApplyResources(this.lblSetNumber, "lblSetNumber");
      this.lblSetNumber.Name = "lblSetNumber";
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
      // txtPurchaseNote
      // 
      resources.ApplyResources(this.txtPurchaseNote, "txtPurchaseNote");
      this.txtPurchaseNote.Name = "txtPurchaseNote";
      // 
      // lblPurchaseNote
      // 
      resources.ApplyResources(this.lblPurchaseNote, "lblPurchaseNote");
      this.lblPurchaseNote.Name = "lblPurchaseNote";
      // 
      // txtLanguageCodes
      // 
      this.txtLanguageCodes.AutoCompleteMode = global::System.Windows.Forms.AutoCompleteMode.Suggest;
      this.txtLanguageCodes.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.CustomSource;
      resources.ApplyResources(this.txtLanguageCodes, "txtLanguageCodes");
      this.txtLanguageCodes.Name = "txtLanguageCodes";
      // 
      // lblLanguages
      // 
      resources.ApplyResources(this.lblLanguages, "lblLanguages");
      this.lblLanguages.Name = "lblLanguages";
      // 
      // nudRoyaltyPercentage
      // 
      this.nudRoyaltyPercentage.DecimalPlaces = 2;
      resources.ApplyResources(this.nudRoyaltyPercentage, "nudRoyaltyPercentage");
      this.nudRoyaltyPercentage.Name = "nudRoyaltyPercentage";
      // 
      // lblRoyaltyPercentage
      // 
      resources.ApplyResources(this.lblRoyaltyPercentage, "lblRoyaltyPercentage");
      this.lblRoyaltyPercentage.Name = "lblRoyaltyPercentage";
      // 
      // WorkVersionBasicDataControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblRoyaltyPercentage);
      this.Controls.Add(this.nudRoyaltyPercentage);
      this.Controls.Add(this.txtLanguageCodes);
      this.Controls.Add(this.lblLanguages);
      this.Controls.Add(this.lblPurchaseNote);
      this.Controls.Add(this.txtPurchaseNote);
      this.Controls.Add(this.txtOpusNumber);
      this.Controls.Add(this.lblOpusNumber);
      this.Controls.Add(this.txtOrderNumber);
      this.Controls.Add(this.lblOrderNumber);
      this.Controls.Add(this.txtISMN);
      this.Controls.Add(this.lblISMN);
      this.Controls.Add(this.txtSetNumber);
      this.Controls.Add(this.lblSetNumber);
      this.Controls.Add(this.teDuration);
      this.Controls.Add(this.lblDuration);
      this.Controls.Add(this.txtNote);
      this.Controls.Add(this.lblNote);
      this.Controls.Add(this.cboPublisher);
      this.Controls.Add(this.txtCatalogNumber);
      this.Controls.Add(this.txtPublicationYear);
      this.Controls.Add(this.lblCatalogNumber);
      this.Controls.Add(this.lblPublicationYear);
      this.Controls.Add(this.lblPublisher);
      this.Name = "WorkVersionBasicDataControl";
      ((global::System.ComponentModel.ISupportInitialize)(this.cboPublisher.Properties)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.bsData)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.teDuration.Properties)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.nudRoyaltyPercentage)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private Label lblPublisher;
    private Label lblPublicationYear;
    private Label lblCatalogNumber;
    private TextBox txtPublicationYear;
    private TextBox txtCatalogNumber;
    private LookUpEdit cboPublisher;
    private TextBox txtNote;
    private Label lblNote;
    private BindingSource bsData;
    private Label lblDuration;
    private TimeEdit teDuration;
    private TextBox txtSetNumber;
    private Label lblSetNumber;
    private TextBox txtISMN;
    private Label lblISMN;
    private TextBox txtOrderNumber;
    private Label lblOrderNumber;
    private TextBox txtOpusNumber;
    private Label lblOpusNumber;
    private TextBox txtPurchaseNote;
    private Label lblPurchaseNote;
    private TextBox txtLanguageCodes;
    private Label lblLanguages;
    private NumericUpDown nudRoyaltyPercentage;
    private Label lblRoyaltyPercentage;
  }
}
