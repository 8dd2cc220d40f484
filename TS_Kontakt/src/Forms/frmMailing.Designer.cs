using System;
using System.ComponentModel;
using System.Windows.Forms;

using Jalbeno.Core.Forms.Regions;

namespace Jalbeno.Kontakt.Forms
{
    public partial class frmMailing : ViewBase
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        private Button cmdConfig;
        private Button cmdCancel;
        private OpenFileDialog openFileDialog;
        private TabControl tab;
        private TabPage tabMail;
        private Button cmdMailFile;
        private TextBox txtMailFile;
        private System.Windows.Forms.Label label4;
        private GroupBox groupBox1;
        private CheckBox chkFax;
        private CheckBox chkLetter;
        private CheckBox chkMail;
        private TabPage tabFax;
        private RadioButton opFaxDoc;
        private RadioButton opFaxText;
        private Button cmdFaxFile;
        private TextBox txtFaxFile;
        private TabPage tabLetter;
        private TextBox txtLetterFile;
        private System.Windows.Forms.Label label6;
        private Button cmdOK;
        private SaveFileDialog saveFileDialog;
        private Button cmdTestMail;
        private Button cmdTestFax;
        private Button cmdTestLetter;
        private TextBox txtBody;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private TextBox txtBetreff;
        private TabPage tabPage1;
        private TextBox txtgesendeteLetter;
        private System.Windows.Forms.Label label7;
        private TextBox txtgesendeteFax;
        private System.Windows.Forms.Label label5;
        private TextBox txtgesendeteMail;
        private System.Windows.Forms.Label label1;
        private TextBox txtgesendeteRest;
        private System.Windows.Forms.Label label8;
        private CheckBox chkFaxIstLetter;
        private CheckBox chkenabled;
        private RadioButton opMailGlobal;
        private RadioButton opMailEigene;
        private TextBox txtMailGlobal;
        private TextBox txtMailEigene;
        private System.Windows.Forms.Label label9;
        private Button cmdNew;
        private Button cmdOpen;
        private ComboBox comboBox1;
        private System.Windows.Forms.Label f;
        private CheckedListBox clbZusatzmerkmale;
        private System.Windows.Forms.Label label10;
        private IContainer components;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMailing));
            this.cmdConfig = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tab = new System.Windows.Forms.TabControl();
            this.tabMail = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.opMailGlobal = new System.Windows.Forms.RadioButton();
            this.opMailEigene = new System.Windows.Forms.RadioButton();
            this.txtMailGlobal = new System.Windows.Forms.TextBox();
            this.txtMailEigene = new System.Windows.Forms.TextBox();
            this.cmdTestMail = new System.Windows.Forms.Button();
            this.cmdMailFile = new System.Windows.Forms.Button();
            this.txtMailFile = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabFax = new System.Windows.Forms.TabPage();
            this.cmdTestFax = new System.Windows.Forms.Button();
            this.opFaxDoc = new System.Windows.Forms.RadioButton();
            this.opFaxText = new System.Windows.Forms.RadioButton();
            this.cmdFaxFile = new System.Windows.Forms.Button();
            this.txtFaxFile = new System.Windows.Forms.TextBox();
            this.tabLetter = new System.Windows.Forms.TabPage();
            this.cmdOpen = new System.Windows.Forms.Button();
            this.cmdNew = new System.Windows.Forms.Button();
            this.cmdTestLetter = new System.Windows.Forms.Button();
            this.txtLetterFile = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtgesendeteRest = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtgesendeteLetter = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtgesendeteFax = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtgesendeteMail = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkFaxIstLetter = new System.Windows.Forms.CheckBox();
            this.chkFax = new System.Windows.Forms.CheckBox();
            this.chkLetter = new System.Windows.Forms.CheckBox();
            this.chkMail = new System.Windows.Forms.CheckBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBetreff = new System.Windows.Forms.TextBox();
            this.chkenabled = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.f = new System.Windows.Forms.Label();
            this.clbZusatzmerkmale = new System.Windows.Forms.CheckedListBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tab.SuspendLayout();
            this.tabMail.SuspendLayout();
            this.tabFax.SuspendLayout();
            this.tabLetter.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdConfig
            // 
            resources.ApplyResources(this.cmdConfig, "cmdConfig");
            this.cmdConfig.Name = "cmdConfig";
            this.cmdConfig.UseVisualStyleBackColor = true;
            this.cmdConfig.Click += new System.EventHandler(this.cmdConfig_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // tab
            // 
            resources.ApplyResources(this.tab, "tab");
            this.tab.Controls.Add(this.tabMail);
            this.tab.Controls.Add(this.tabFax);
            this.tab.Controls.Add(this.tabLetter);
            this.tab.Controls.Add(this.tabPage1);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            // 
            // tabMail
            // 
            this.tabMail.Controls.Add(this.label9);
            this.tabMail.Controls.Add(this.opMailGlobal);
            this.tabMail.Controls.Add(this.opMailEigene);
            this.tabMail.Controls.Add(this.txtMailGlobal);
            this.tabMail.Controls.Add(this.txtMailEigene);
            this.tabMail.Controls.Add(this.cmdTestMail);
            this.tabMail.Controls.Add(this.cmdMailFile);
            this.tabMail.Controls.Add(this.txtMailFile);
            this.tabMail.Controls.Add(this.label4);
            this.tabMail.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.tabMail, "tabMail");
            this.tabMail.Name = "tabMail";
            this.tabMail.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // opMailGlobal
            // 
            resources.ApplyResources(this.opMailGlobal, "opMailGlobal");
            this.opMailGlobal.Name = "opMailGlobal";
            this.opMailGlobal.TabStop = true;
            this.opMailGlobal.UseVisualStyleBackColor = true;
            // 
            // opMailEigene
            // 
            resources.ApplyResources(this.opMailEigene, "opMailEigene");
            this.opMailEigene.Name = "opMailEigene";
            this.opMailEigene.TabStop = true;
            this.opMailEigene.UseVisualStyleBackColor = true;
            // 
            // txtMailGlobal
            // 
            resources.ApplyResources(this.txtMailGlobal, "txtMailGlobal");
            this.txtMailGlobal.Name = "txtMailGlobal";
            this.txtMailGlobal.Validating += new System.ComponentModel.CancelEventHandler(this.txtMailGlobal_Validating);
            // 
            // txtMailEigene
            // 
            resources.ApplyResources(this.txtMailEigene, "txtMailEigene");
            this.txtMailEigene.Name = "txtMailEigene";
            // 
            // cmdTestMail
            // 
            resources.ApplyResources(this.cmdTestMail, "cmdTestMail");
            this.cmdTestMail.Name = "cmdTestMail";
            this.cmdTestMail.UseVisualStyleBackColor = true;
            this.cmdTestMail.Click += new System.EventHandler(this.cmdTest_Click);
            // 
            // cmdMailFile
            // 
            resources.ApplyResources(this.cmdMailFile, "cmdMailFile");
            this.cmdMailFile.Name = "cmdMailFile";
            this.cmdMailFile.UseVisualStyleBackColor = true;
            this.cmdMailFile.Click += new System.EventHandler(this.cmdMailFile_Click);
            // 
            // txtMailFile
            // 
            resources.ApplyResources(this.txtMailFile, "txtMailFile");
            this.txtMailFile.Name = "txtMailFile";
            this.txtMailFile.Validating += new System.ComponentModel.CancelEventHandler(File_Validating);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tabFax
            // 
            this.tabFax.Controls.Add(this.cmdTestFax);
            this.tabFax.Controls.Add(this.opFaxDoc);
            this.tabFax.Controls.Add(this.opFaxText);
            this.tabFax.Controls.Add(this.cmdFaxFile);
            this.tabFax.Controls.Add(this.txtFaxFile);
            resources.ApplyResources(this.tabFax, "tabFax");
            this.tabFax.Name = "tabFax";
            this.tabFax.UseVisualStyleBackColor = true;
            // 
            // cmdTestFax
            // 
            resources.ApplyResources(this.cmdTestFax, "cmdTestFax");
            this.cmdTestFax.Name = "cmdTestFax";
            this.cmdTestFax.UseVisualStyleBackColor = true;
            this.cmdTestFax.Click += new System.EventHandler(this.cmdTestFax_Click);
            // 
            // opFaxDoc
            // 
            resources.ApplyResources(this.opFaxDoc, "opFaxDoc");
            this.opFaxDoc.Checked = true;
            this.opFaxDoc.Name = "opFaxDoc";
            this.opFaxDoc.TabStop = true;
            this.opFaxDoc.UseVisualStyleBackColor = true;
            // 
            // opFaxText
            // 
            resources.ApplyResources(this.opFaxText, "opFaxText");
            this.opFaxText.Name = "opFaxText";
            this.opFaxText.UseVisualStyleBackColor = true;
            // 
            // cmdFaxFile
            // 
            resources.ApplyResources(this.cmdFaxFile, "cmdFaxFile");
            this.cmdFaxFile.Name = "cmdFaxFile";
            this.cmdFaxFile.UseVisualStyleBackColor = true;
            this.cmdFaxFile.Click += new System.EventHandler(this.cmdFaxFile_Click);
            // 
            // txtFaxFile
            // 
            resources.ApplyResources(this.txtFaxFile, "txtFaxFile");
            this.txtFaxFile.Name = "txtFaxFile";
            this.txtFaxFile.Validating += new System.ComponentModel.CancelEventHandler(File_Validating);
            // 
            // tabLetter
            // 
            this.tabLetter.Controls.Add(this.cmdOpen);
            this.tabLetter.Controls.Add(this.cmdNew);
            this.tabLetter.Controls.Add(this.cmdTestLetter);
            this.tabLetter.Controls.Add(this.txtLetterFile);
            this.tabLetter.Controls.Add(this.label6);
            resources.ApplyResources(this.tabLetter, "tabLetter");
            this.tabLetter.Name = "tabLetter";
            this.tabLetter.UseVisualStyleBackColor = true;
            // 
            // cmdOpen
            // 
            resources.ApplyResources(this.cmdOpen, "cmdOpen");
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.UseVisualStyleBackColor = true;
            this.cmdOpen.Click += new System.EventHandler(this.button2_Click);
            // 
            // cmdNew
            // 
            resources.ApplyResources(this.cmdNew, "cmdNew");
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.UseVisualStyleBackColor = true;
            this.cmdNew.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // cmdTestLetter
            // 
            resources.ApplyResources(this.cmdTestLetter, "cmdTestLetter");
            this.cmdTestLetter.Name = "cmdTestLetter";
            this.cmdTestLetter.UseVisualStyleBackColor = true;
            this.cmdTestLetter.Click += new System.EventHandler(this.cmdTestLetter_Click);
            // 
            // txtLetterFile
            // 
            resources.ApplyResources(this.txtLetterFile, "txtLetterFile");
            this.txtLetterFile.Name = "txtLetterFile";
            this.txtLetterFile.Validating += new System.ComponentModel.CancelEventHandler(File_Validating);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtgesendeteRest);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.txtgesendeteLetter);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txtgesendeteFax);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtgesendeteMail);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.cmdOK);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtgesendeteRest
            // 
            this.txtgesendeteRest.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.txtgesendeteRest, "txtgesendeteRest");
            this.txtgesendeteRest.Name = "txtgesendeteRest";
            this.txtgesendeteRest.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtgesendeteLetter
            // 
            resources.ApplyResources(this.txtgesendeteLetter, "txtgesendeteLetter");
            this.txtgesendeteLetter.Name = "txtgesendeteLetter";
            this.txtgesendeteLetter.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtgesendeteFax
            // 
            resources.ApplyResources(this.txtgesendeteFax, "txtgesendeteFax");
            this.txtgesendeteFax.Name = "txtgesendeteFax";
            this.txtgesendeteFax.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtgesendeteMail
            // 
            resources.ApplyResources(this.txtgesendeteMail, "txtgesendeteMail");
            this.txtgesendeteMail.Name = "txtgesendeteMail";
            this.txtgesendeteMail.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Name = "label1";
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chkFaxIstLetter);
            this.groupBox1.Controls.Add(this.chkFax);
            this.groupBox1.Controls.Add(this.chkLetter);
            this.groupBox1.Controls.Add(this.chkMail);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkFaxIstLetter
            // 
            resources.ApplyResources(this.chkFaxIstLetter, "chkFaxIstLetter");
            this.chkFaxIstLetter.Name = "chkFaxIstLetter";
            this.chkFaxIstLetter.UseVisualStyleBackColor = true;
            this.chkFaxIstLetter.CheckedChanged += new System.EventHandler(this.chkFaxIstLetter_CheckedChanged);
            // 
            // chkFax
            // 
            resources.ApplyResources(this.chkFax, "chkFax");
            this.chkFax.Name = "chkFax";
            this.chkFax.UseVisualStyleBackColor = true;
            this.chkFax.CheckedChanged += new System.EventHandler(this.chkFax_CheckedChanged);
            // 
            // chkLetter
            // 
            resources.ApplyResources(this.chkLetter, "chkLetter");
            this.chkLetter.Name = "chkLetter";
            this.chkLetter.UseVisualStyleBackColor = true;
            this.chkLetter.CheckedChanged += new System.EventHandler(this.chkLetter_CheckedChanged);
            // 
            // chkMail
            // 
            resources.ApplyResources(this.chkMail, "chkMail");
            this.chkMail.Name = "chkMail";
            this.chkMail.UseVisualStyleBackColor = true;
            this.chkMail.CheckedChanged += new System.EventHandler(this.chkMail_CheckedChanged);
            // 
            // txtBody
            // 
            resources.ApplyResources(this.txtBody, "txtBody");
            this.txtBody.Name = "txtBody";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtBetreff
            // 
            resources.ApplyResources(this.txtBetreff, "txtBetreff");
            this.txtBetreff.Name = "txtBetreff";
            // 
            // chkenabled
            // 
            resources.ApplyResources(this.chkenabled, "chkenabled");
            this.chkenabled.Name = "chkenabled";
            this.chkenabled.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // f
            // 
            resources.ApplyResources(this.f, "f");
            this.f.Name = "f";
            // 
            // clbZusatzmerkmale
            // 
            resources.ApplyResources(this.clbZusatzmerkmale, "clbZusatzmerkmale");
            this.clbZusatzmerkmale.FormattingEnabled = true;
            this.clbZusatzmerkmale.Name = "clbZusatzmerkmale";
            this.clbZusatzmerkmale.Validated += new System.EventHandler(this.clbZusatzmerkmale_Validated);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // frmMailing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtBetreff);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.clbZusatzmerkmale);
            this.Controls.Add(this.f);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.chkenabled);
            this.Controls.Add(this.txtBody);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tab);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdConfig);
            this.MinimumSize = new System.Drawing.Size(537, 584);
            this.Name = "frmMailing";
            this.Load += new System.EventHandler(this.frmMailing_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMailing_HelpRequested);
            this.tab.ResumeLayout(false);
            this.tabMail.ResumeLayout(false);
            this.tabMail.PerformLayout();
            this.tabFax.ResumeLayout(false);
            this.tabFax.PerformLayout();
            this.tabLetter.ResumeLayout(false);
            this.tabLetter.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
