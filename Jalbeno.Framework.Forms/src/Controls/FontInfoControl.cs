/*
 * Edits a FontInfo through six editors: a font family lookup, a free-text size combo box, and four
 * lookups for bold, italic, underline and capitalize. At run time the constructor fills each
 * editor's columns and data source. The Value property copies editor contents into a new FontInfo,
 * or pushes a FontInfo back into the editors, through the private Family, FontSize and style
 * properties. The paint handler reads the four Show flags, hides or shows each label/editor pair,
 * stacks the visible rows from the top and shrinks the control to their total height.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Tools;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Jalbeno.Framework.Forms.Extensions;

namespace Jalbeno.Framework.Forms.Controls
{
    public partial class FontInfoControl : ColumnControl
    {
        public FontInfoControl() : base()
        {
            InitializeComponent();

            // In the designer the constructor stops after InitializeComponent, so the lookups
            // there have no columns or data source.
            if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
                //设计状态不执行，避免在设计状态下控件显示混乱
                return;

            #region 初始化字体控件数据源 FontFamily字体
            
            // The lookup shows only the Name column of each font family. Name is both display and
            // value member, so EditValue holds the family name as a string, which the Family
            // getter reads back.
            LookUpColumnInfo ci = new LookUpColumnInfo("Name");
            this.cboFontFamily.Properties.Columns.Add(ci);
            (this.cboFontFamily.Properties as DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit).Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right));
            cboFontFamily.Properties.DisplayMember = "Name";
            cboFontFamily.Properties.ValueMember = "Name";
            // This replaces the designer's null text with the string from the project resources.
            cboFontFamily.Properties.NullText = Jalbeno.Framework.Forms.Properties.Resources.FontInfoControl_cboFontFamily_NullText;
            cboFontFamily.Properties.ShowHeader = false;
            cboFontFamily.Properties.ShowFooter = false;
            // The list is the set of font families installed on the machine, read once when the
            // control is built.
            cboFontFamily.Properties.DataSource = FontFamily.Families;
            #endregion

            #region 初始化字体控件数据源 Size 字号LookUp
            // The sizes are plain strings. FontSize reads the box's Text, so a typed value is
            // passed on as is, without any check against this list.
            this.cboFontSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            #endregion

            #region 初始化字体控件数据源 Bold 加粗 Normal
            // Each entry from EnumToList is bound by its Key and Value members: Value is the text
            // shown, and Key becomes EditValue, which the Bold property reads back.
            ci = new LookUpColumnInfo("Value");
            this.cboBold.Properties.Columns.Add(ci);
            cboBold.Properties.DisplayMember = "Value";
            cboBold.Properties.ValueMember = "Key";
            (cboBold.Properties as RepositoryItemTextEdit).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // Null input was switched off just above, overriding the designer's True, so a picked
            // value cannot be cleared back to null from the editor.
            cboBold.Properties.DataSource = ts_Tools.EnumToList<DefaultBoolean>();
            cboBold.Properties.ShowHeader = false;
            cboBold.Properties.ShowFooter = false;
            #endregion

            #region 初始化字体控件数据源 Italic 斜体 Normal
            // Same setup as the bold lookup: Value is shown and Key is stored.
            ci = new LookUpColumnInfo("Value");
            this.cboItalic.Properties.Columns.Add(ci);
            cboItalic.Properties.DisplayMember = "Value";
            cboItalic.Properties.ValueMember = "Key";
            (cboItalic.Properties as RepositoryItemTextEdit).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            cboItalic.Properties.DataSource = ts_Tools.EnumToList<DefaultBoolean>();
            cboItalic.Properties.ShowHeader = false;
            cboItalic.Properties.ShowFooter = false;
            #endregion

            #region 初始化字体控件数据源 Underline 下划线 Normal
            // Same setup as the bold lookup: Value is shown and Key is stored.
            ci = new LookUpColumnInfo("Value");
            this.cboUnderline.Properties.Columns.Add(ci);
            cboUnderline.Properties.DisplayMember = "Value";
            cboUnderline.Properties.ValueMember = "Key";
            (cboUnderline.Properties as RepositoryItemTextEdit).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            cboUnderline.Properties.DataSource = ts_Tools.EnumToList<DefaultBoolean>();
            cboUnderline.Properties.ShowHeader = false;
            cboUnderline.Properties.ShowFooter = false;
            #endregion

            #region 初始化字体控件数据源 Capitalize 大写 Normal
            // Same setup as the bold lookup: Value is shown and Key is stored.
            ci = new LookUpColumnInfo("Value");
            this.cboCapitalize.Properties.Columns.Add(ci);
            cboCapitalize.Properties.DisplayMember = "Value";
            cboCapitalize.Properties.ValueMember = "Key";
            (cboCapitalize.Properties as RepositoryItemTextEdit).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            cboCapitalize.Properties.DataSource = ts_Tools.EnumToList<DefaultBoolean>();
            cboCapitalize.Properties.ShowHeader = false;
            cboCapitalize.Properties.ShowFooter = false;
            #endregion
        }

        /// <summary>
        /// 显示字体名的下拉框
        /// </summary>
        public bool ShowFontFamily { get; set; }
        /// <summary>
        /// 显示字体大小的下拉框
        /// </summary>
        public bool ShowFontSize { get; set; }
        /// <summary>
        /// 显示字体样式下拉框（粗体，斜体...）
        /// </summary>
        public bool ShowFontStyle { get; set; }
        /// <summary>
        /// 显示大小写文本
        /// </summary>
        public bool ShowCapitalize { get; set; }

        /// <summary>
        /// 绑定值
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FontInfo Value
        {
            // Each read builds a fresh FontInfo from the editors. Changes made to the returned
            // object reach the control only if it is assigned back.
            get
            {
                FontInfo fontInfo = new FontInfo()
                {
                    FontFamily = this.Family,
                    Size = FontSize,
                    Bold = Bold,
                    Italic = Italic,
                    Underline = Underline,
                    Capitalized = Capitalized
                };
                return fontInfo;
            }
            set
            {
                // A null value leaves the editors unchanged; it does not clear them.
                if (value != null)
                {
                    this.Family = value.FontFamily;
                    this.FontSize = value.Size;
                    this.Bold = value.Bold;
                    this.Italic = value.Italic;
                    this.Underline = value.Underline;
                    this.Capitalized = value.Capitalized;
                }
            }
        }

        /// <summary>
        /// 字体
        /// </summary>
        private string Family
        {
            // Returns null when nothing is selected or EditValue is not a string.
            get { return cboFontFamily.EditValue as string; }
            set { this.cboFontFamily.EditValue = value; }
        }
        /// <summary>
        /// 字体大小
        /// </summary>
        private string FontSize
        {
            // Returns whatever text the box holds, including an empty string or a typed value
            // outside the list.
            get { return this.cboFontSize.Text; }
            set { this.cboFontSize.Text = value; }
        }
        /// <summary>
        /// 加粗
        /// </summary>
        private DefaultBoolean Bold
        {
            // The stored Key is read back through the EditValueOrDefault extension rather than by
            // a direct cast of EditValue.
            get { return cboBold.EditValueOrDefault<DefaultBoolean>(); }
            set { this.cboBold.EditValue = value; }
        }
        /// <summary>
        /// 斜体
        /// </summary>
        private DefaultBoolean Italic
        {
            get { return cboItalic.EditValueOrDefault<DefaultBoolean>(); }
            set { this.cboItalic.EditValue = value; }
        }
        /// <summary>
        /// 下划线
        /// </summary>
        private DefaultBoolean Underline
        {
            get { return cboUnderline.EditValueOrDefault<DefaultBoolean>(); }
            set { this.cboUnderline.EditValue = value; }
        }
        /// <summary>
        /// 大写
        /// </summary>
        private DefaultBoolean Capitalized
        {
            get { return cboCapitalize.EditValueOrDefault<DefaultBoolean>(); }
            set { this.cboCapitalize.EditValue = value; }
        }
        /// <summary>
        /// 绘画
        /// </summary>
        private void FontInfoControl_Paint(object sender, PaintEventArgs e)
        {
            // Visibility follows the Show flags only when the control paints, so changing a flag
            // has no visible effect until the next paint.
            this.lblFontFamily.Visible = ShowFontFamily;
            this.cboFontFamily.Visible = ShowFontFamily;

            this.lblFontSize.Visible = ShowFontSize;
            this.cboFontSize.Visible = ShowFontSize;

            this.lblBold.Visible = ShowFontStyle;
            this.lblItalic.Visible = ShowFontStyle;
            this.lblUnderline.Visible = ShowFontStyle;
            this.cboBold.Visible = ShowFontStyle;
            this.cboItalic.Visible = ShowFontStyle;
            this.cboUnderline.Visible = ShowFontStyle;

            this.lblCapitalize.Visible = ShowCapitalize;
            this.cboCapitalize.Visible = ShowCapitalize;

            int iH = 0;
            int ctH;
            // Every row is given the height of the font family editor plus its top and bottom
            // margins. For example, a height of 20 with margins of 3 and 3 gives 26 per row.
            ctH = cboFontFamily.Size.Height + cboFontFamily.Margin.Top +cboFontFamily.Margin.Bottom ;

            // The font family row is not moved: it keeps its designer position and only reserves
            // the first row.
            if (ShowFontFamily)
                iH += ctH;
            if (ShowFontSize)
            {
                // Labels and editors share a y offset but sit in the left and right panels, so x =
                // 0 places each at the start of its own panel.
                this.lblFontSize.Location = new Point(0, iH);
                this.cboFontSize.Location = new Point (0, iH);
                iH += ctH;
            }
            if (ShowFontStyle)
            {
                // Bold, italic and underline always appear or disappear together, adding three
                // rows; with 26-pixel rows this moves the next row down by 78.
                this.lblBold.Location = new Point(0, iH);
                this.cboBold.Location = new Point(0, iH);
                iH += ctH;
                this.lblItalic.Location = new Point(0, iH);
                this.cboItalic.Location = new Point(0, iH);
                iH += ctH;
                this.lblUnderline.Location = new Point(0, iH);
                this.cboUnderline.Location = new Point(0, iH);
                iH += ctH;
            }
            if (ShowCapitalize)
            {
                this.lblCapitalize.Location = new System.Drawing.Point(0, iH);
                this.cboCapitalize.Location = new System.Drawing.Point(0, iH);
                iH += ctH;
            }

            // The width is kept and the height becomes the sum of the visible rows. With all flags
            // set that is 6 × 26 = 156; with none set it is 0.
            this.Size = new System.Drawing.Size(this.Size.Width, iH);
        }
    }
}
