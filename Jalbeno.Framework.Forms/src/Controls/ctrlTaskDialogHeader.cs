/*
 * Paints a task-dialog style header: an optional 32x32 symbol at the top left, then an instruction
 * text and, below it and further indented, a content text, each wrapped to the control width.
 * GetTextSizeF measures text for both painting and sizing. SetOptimalHeight runs on Load, caches
 * the instruction height that OnPaint uses to place the content, and sets the control height to
 * fit. Changing the text or the symbol only repaints; the height stays until SetOptimalHeight is
 * called again, and the cache is filled only while it is zero.
 */
namespace Jalbeno.Framework.Forms.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Text;
    using System.Windows.Forms;

    public class ctrlTaskDialogHeader : UserControl
    {
        /// <summary>
        /// Gap around the symbol and the text; the literal 8s and 16 in this class follow it.
        /// </summary>
        private const int MARGIN = 8;
        private IContainer components;
        private string m_content;
        private string m_instruction;
        /// <summary>
        /// Measured instruction height, set by SetOptimalHeight and used by OnPaint to place the
        /// content below the instruction.
        /// </summary>
        private int m_mainInstruktionHeight;
        private Image m_symbol;

        public ctrlTaskDialogHeader()
        {
            this.InitializeComponent();
            // The clones give each text part its own font object, separate from the control's
            // Font.
            this.InstructionFont = (Font) this.Font.Clone();
            this.ContentFont = (Font) this.Font.Clone();
        }

        private void ctrlTaskDialogHeader_Load(object sender, EventArgs e)
        {
            this.SetOptimalHeight();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private SizeF GetTextSizeF(string stringToMeasure, Font fontForMeasure, out int height)
        {
            // Text wraps at the control width less an 8-pixel margin on each side, and less 40 px
            // more when a symbol is drawn. The 5000 leaves height effectively unbounded.
            SizeF layoutArea = new SizeF((float) (base.Width - 16 - ((this.Symbol != null) ? 40 : 0)), 5000f);
            // Reading Handle creates the window handle if needed, so measuring also works before
            // the control is shown.
            Graphics graphics = Graphics.FromHwnd(base.Handle);
            SizeF textSize = graphics.MeasureString(stringToMeasure, fontForMeasure, layoutArea);
            height = (int) textSize.Height;
            graphics.Dispose();
            return textSize;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ctrlTaskDialogHeader));
            base.SuspendLayout();
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.DoubleBuffered = true;
            base.Name = "ctrlTaskDialogHeader";
            base.Load += new EventHandler(this.ctrlTaskDialogHeader_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Both texts are measured again on each paint, so the wrapping follows the current width.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int textHeight;
            SizeF instructionSize = this.GetTextSizeF(this.Instruction, this.InstructionFont, out textHeight);
            SizeF contentSize = this.GetTextSizeF(this.Content, this.ContentFont, out textHeight);
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            int textLeft = MARGIN;
            if (this.Symbol != null)
            {
                // 40 is the 32-pixel symbol plus an 8-pixel gap.
                textLeft += 40;
                e.Graphics.DrawImage(this.Symbol, MARGIN, MARGIN, 0x20, 0x20);
            }
            SolidBrush brush = new SolidBrush(Color.FromKnownColor(KnownColor.ControlText));
            e.Graphics.DrawString(this.Instruction, this.InstructionFont, brush, new RectangleF(new PointF((float) textLeft, MARGIN), instructionSize));
            // Content is indented 8 more than the instruction and starts 8 below the cached
            // instruction height; if SetOptimalHeight has not filled it yet, that height is 0 and
            // the content starts at y 8.
            e.Graphics.DrawString(this.Content, this.ContentFont, brush, new RectangleF(new PointF((float) (textLeft + 8), (float) (this.m_mainInstruktionHeight + 8)), contentSize));
            brush.Dispose();
        }

        /// <summary>
        /// Height is the instruction plus the content plus 16 for top and bottom margins, but at
        /// least 41: 15 and 30 pixels give 61, while a 15-pixel instruction with empty content
        /// gives 41 instead of 31.
        /// </summary>
        public void SetOptimalHeight()
        {
            int height = 0;
            int textHeight = 0;
            if (this.m_mainInstruktionHeight == 0)
            {
                // Measured only while the cache is zero; a later Instruction change keeps the
                // first height.
                this.GetTextSizeF(this.Instruction, this.InstructionFont, out this.m_mainInstruktionHeight);
            }
            textHeight = this.m_mainInstruktionHeight;
            if (this.Content != string.Empty)
            {
                int contentHeight;
                this.GetTextSizeF(this.Content, this.ContentFont, out contentHeight);
                textHeight += contentHeight;
            }
            height = Math.Max(0x29, textHeight + 0x10);
            base.Height = height;
        }

        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)), Localizable(true)]
        public string Content
        {
            get
            {
                return this.m_content;
            }
            set
            {
                // Only a real change repaints, and the height is not adjusted here.
                if (this.m_content != value)
                {
                    this.m_content = value;
                    base.Invalidate();
                }
            }
        }

        public Font ContentFont { get; set; }

        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)), Localizable(true)]
        public string Instruction
        {
            get
            {
                return this.m_instruction;
            }
            set
            {
                if (this.m_instruction != value)
                {
                    this.m_instruction = value;
                    base.Invalidate();
                }
            }
        }

        public Font InstructionFont { get; set; }

        public Image Symbol
        {
            get
            {
                return this.m_symbol;
            }
            set
            {
                // object.Equals treats two null images as equal and otherwise uses the image's own
                // Equals.
                if (!object.Equals(this.m_symbol, value))
                {
                    this.m_symbol = value;
                    base.Invalidate();
                }
            }
        }
    }
}
