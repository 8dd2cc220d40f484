using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using System.Windows.Forms;
namespace Jalbeno.Framework.Forms.Controls
{
    partial class FontInfoControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontInfoControl));
            this.bsdata = new System.Windows.Forms.BindingSource(this.components);
            this.lblCapitalize = new System.Windows.Forms.Label();
            this.lblItalic = new System.Windows.Forms.Label();
            this.lblBold = new System.Windows.Forms.Label();
            this.lblUnderline = new System.Windows.Forms.Label();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.lblFontFamily = new System.Windows.Forms.Label();
            this.cboCapitalize = new DevExpress.XtraEditors.LookUpEdit();
            this.cboUnderline = new DevExpress.XtraEditors.LookUpEdit();
            this.cboItalic = new DevExpress.XtraEditors.LookUpEdit();
            this.cboBold = new DevExpress.XtraEditors.LookUpEdit();
            this.cboFontFamily = new DevExpress.XtraEditors.LookUpEdit();
            this.cboFontSize = new System.Windows.Forms.ComboBox();
            this.pnlRight.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsdata)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCapitalize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUnderline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboItalic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFontFamily.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.cboFontSize);
            this.pnlRight.Controls.Add(this.cboCapitalize);
            this.pnlRight.Controls.Add(this.cboUnderline);
            this.pnlRight.Controls.Add(this.cboItalic);
            this.pnlRight.Controls.Add(this.cboBold);
            this.pnlRight.Controls.Add(this.cboFontFamily);
            resources.ApplyResources(this.pnlRight, "pnlRight");
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lblCapitalize);
            this.pnlLeft.Controls.Add(this.lblItalic);
            this.pnlLeft.Controls.Add(this.lblFontFamily);
            this.pnlLeft.Controls.Add(this.lblBold);
            this.pnlLeft.Controls.Add(this.lblFontSize);
            this.pnlLeft.Controls.Add(this.lblUnderline);
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            // 
            // lblCapitalize
            // 
            resources.ApplyResources(this.lblCapitalize, "lblCapitalize");
            this.lblCapitalize.Name = "lblCapitalize";
            // 
            // lblItalic
            // 
            resources.ApplyResources(this.lblItalic, "lblItalic");
            this.lblItalic.Name = "lblItalic";
            // 
            // lblBold
            // 
            resources.ApplyResources(this.lblBold, "lblBold");
            this.lblBold.Name = "lblBold";
            // 
            // lblUnderline
            // 
            resources.ApplyResources(this.lblUnderline, "lblUnderline");
            this.lblUnderline.Name = "lblUnderline";
            // 
            // lblFontSize
            // 
            resources.ApplyResources(this.lblFontSize, "lblFontSize");
            this.lblFontSize.Name = "lblFontSize";
            // 
            // lblFontFamily
            // 
            resources.ApplyResources(this.lblFontFamily, "lblFontFamily");
            this.lblFontFamily.Name = "lblFontFamily";
            // 
            // cboCapitalize
            // 
            resources.ApplyResources(this.cboCapitalize, "cboCapitalize");
            this.cboCapitalize.Name = "cboCapitalize";
            this.cboCapitalize.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cboCapitalize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCapitalize.Properties.Buttons"))))});
            this.cboCapitalize.Properties.NullText = resources.GetString("cboCapitalize.Properties.NullText");
            // 
            // cboUnderline
            // 
            resources.ApplyResources(this.cboUnderline, "cboUnderline");
            this.cboUnderline.Name = "cboUnderline";
            this.cboUnderline.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cboUnderline.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboUnderline.Properties.Buttons"))))});
            this.cboUnderline.Properties.NullText = resources.GetString("cboUnderline.Properties.NullText");
            // 
            // cboItalic
            // 
            resources.ApplyResources(this.cboItalic, "cboItalic");
            this.cboItalic.Name = "cboItalic";
            this.cboItalic.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cboItalic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboItalic.Properties.Buttons"))))});
            this.cboItalic.Properties.NullText = resources.GetString("cboItalic.Properties.NullText");
            // 
            // cboBold
            // 
            resources.ApplyResources(this.cboBold, "cboBold");
            this.cboBold.Name = "cboBold";
            this.cboBold.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cboBold.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBold.Properties.Buttons"))))});
            this.cboBold.Properties.NullText = resources.GetString("cboBold.Properties.NullText");
            // 
            // cboFontFamily
            // 
            resources.ApplyResources(this.cboFontFamily, "cboFontFamily");
            this.cboFontFamily.Name = "cboFontFamily";
            this.cboFontFamily.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cboFontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboFontFamily.Properties.Buttons"))))});
            this.cboFontFamily.Properties.NullText = resources.GetString("cboFontFamily.Properties.NullText");
            // 
            // cboFontSize
            // 
            this.cboFontSize.FormattingEnabled = true;
            resources.ApplyResources(this.cboFontSize, "cboFontSize");
            this.cboFontSize.Name = "cboFontSize";
            // 
            // FontInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "FontInfoControl";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FontInfoControl_Paint);
            this.pnlRight.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsdata)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCapitalize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUnderline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboItalic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFontFamily.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bsdata;
        private System.Windows.Forms.Label lblCapitalize;
        private System.Windows.Forms.Label lblItalic;
        private System.Windows.Forms.Label lblBold;
        private System.Windows.Forms.Label lblUnderline;
        private System.Windows.Forms.Label lblFontSize;
        private System.Windows.Forms.Label lblFontFamily;
        /// <summary>
        /// 大写
        /// </summary>
        private LookUpEdit cboCapitalize;
        /// <summary>
        /// 下划线
        /// </summary>
        private LookUpEdit cboUnderline;
        /// <summary>
        /// 斜体
        /// </summary>
        private LookUpEdit cboItalic;
        /// <summary>
        /// 加粗
        /// </summary>
        private LookUpEdit cboBold;
        /// <summary>
        /// 字体
        /// </summary>
        private LookUpEdit cboFontFamily;
        /// <summary>
        /// 字体大小
        /// </summary>
        private ComboBox cboFontSize;
    }
}
