using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>
    /// Adds text overlay functionality to the Windows FW ProgressBar Control.
    /// </summary>
    public class ProgressBarWithText : ProgressBar
    {
        #region Properties

        /// <summary>
        /// Sets the Display Text Style.
        /// </summary>
        [Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public ProgressBarDisplayText DisplayStyle { get; set; }

        /// <summary>
        /// Gets and Sets the Custom Text.
        /// </summary>
        public string CustomText
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets the Horizontal Text Alignment.
        /// </summary>
        [Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public StringAlignment HorizontalTextAlignment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets the Vertical Alignment.
        /// </summary>
        [Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public StringAlignment VerticalTextAlignment
        {
            get;
            set;
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Instantiates a new instance of the CustomProgressBar Control.
        /// </summary>
        public ProgressBarWithText() : base()
        {
            // Modify the ControlStyles flags
            if (Application.RenderWithVisualStyles)
            {
                // Custom painting is switched on only with visual styles. Otherwise the native bar
                // paints and no text is overlaid.
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
            }
        }

        #endregion Constructor

        /// <summary>
        /// Handles the Standard Paint Routine.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Must match the constructor's check, because OnPaint only runs for this bar when
            // UserPaint was set there.
            if (!Application.RenderWithVisualStyles)
            {
                base.OnPaint(e);
            }
            else
            {
                // Draw onto e.Graphics here
                var rec = ClientRectangle;
                var g = e.Graphics;

                ProgressBarRenderer.DrawHorizontalBar(g, rec);
                // A 3-pixel inset keeps the chunks and the text inside the bar's border.
                rec.Inflate(-3, -3);
                // Value > 0 implies Maximum > 0, so the division below never divides by zero.
                if (Value > 0)
                {
                    // As we doing this ourselves we need to draw the chunks on the progress bar
                    var clip = new Rectangle(rec.X, rec.Y, (int)Math.Round(((float)Value / Maximum) * rec.Width), rec.Height);
                    // Chunk width is Value / Maximum of the inner width: Value 30, Maximum 100 and
                    // a 200-pixel inner width give 60.
                    ProgressBarRenderer.DrawHorizontalChunks(g, clip);
                }

                if (DisplayStyle != ProgressBarDisplayText.None)
                {
                    // Value is printed as-is with a % sign, so it reads as a percentage when
                    // Maximum is 100.
                    var str = (DisplayStyle == ProgressBarDisplayText.Percentage ? Value.ToString() + '%' : CustomText);
                    var sf = new StringFormat { Alignment = HorizontalTextAlignment, LineAlignment = VerticalTextAlignment };
                    // Text size is always 8 points in the control's font family, whatever the
                    // control's Font size.
                    using (var font = new Font(Font.FontFamily, 8))
                    {
                        g.DrawString(str, font, Brushes.Black, rec, sf);
                    }
                }
            }
        }
    }

}
