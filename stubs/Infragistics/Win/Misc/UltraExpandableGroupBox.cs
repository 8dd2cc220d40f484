// Stand-in for Infragistics.Win.Misc.UltraExpandableGroupBox (Infragistics): a panel with a
// caption header, drawn with Windows Forms. A click on the header collapses the box to its
// header (height for a header on top, width for a header on the left or right) and expands it
// again to ExpandedSize; the content panel fills the rest.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraExpandableGroupBox : Control, ISupportInitialize
    {
        private const int HeaderPadding = 6;

        private Appearance m_headerAppearance = new Appearance();
        private Appearance m_contentAreaAppearance = new Appearance();
        private GroupBoxCaptionAlignment m_captionAlignment;
        private GroupBoxHeaderPosition m_headerPosition;
        private GroupBoxVerticalTextOrientation m_verticalTextOrientation;
        private GroupBoxExpansionIndicator m_expansionIndicator;
        private GroupBoxBorderStyle m_borderStyle;
        private bool m_expanded = true;
        private bool m_hot;
        private Font m_headerFont;

        public UltraExpandableGroupBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            ExpandedSize = Size;
            ContentPadding = new ContentPadding();
            ContentPadding.Changed += (sender, e) => PerformLayout();
            HookAppearances();
        }

        public ContentPadding ContentPadding { get; private set; }

        public Appearance HeaderAppearance
        {
            get { return m_headerAppearance; }
            set { m_headerAppearance = value ?? new Appearance(); HookAppearances(); }
        }

        public Appearance ContentAreaAppearance
        {
            get { return m_contentAreaAppearance; }
            set { m_contentAreaAppearance = value ?? new Appearance(); HookAppearances(); }
        }

        public GroupBoxCaptionAlignment CaptionAlignment
        {
            get { return m_captionAlignment; }
            set { m_captionAlignment = value; Invalidate(); }
        }

        public GroupBoxHeaderPosition HeaderPosition
        {
            get { return m_headerPosition; }
            set { m_headerPosition = value; PerformLayout(); Invalidate(); }
        }

        public GroupBoxVerticalTextOrientation VerticalTextOrientation
        {
            get { return m_verticalTextOrientation; }
            set { m_verticalTextOrientation = value; Invalidate(); }
        }

        public GroupBoxExpansionIndicator ExpansionIndicator
        {
            get { return m_expansionIndicator; }
            set { m_expansionIndicator = value; Invalidate(); }
        }

        public GroupBoxBorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; Invalidate(); }
        }

        public GroupBoxHeaderClickAction HeaderClickAction { get; set; }

        public DefaultableBoolean UseHotTracking { get; set; }

        /// <summary>
        /// This value is stored only in this stub, while Infragistics draws the box in the chosen
        /// view style.
        /// </summary>
        public GroupBoxViewStyle ViewStyle { get; set; }

        /// <summary>The size the box takes when expanded; collapsing keeps the current size here.</summary>
        public Size ExpandedSize { get; set; }

        /// <summary>The area left for the content panel: all but the header, the border and the content padding.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle header = HeaderBounds;
                Rectangle client = ClientRectangle;
                Rectangle content;
                switch (m_headerPosition)
                {
                    case GroupBoxHeaderPosition.LeftInsideBorder:
                        content = Rectangle.FromLTRB(header.Right, client.Top + 1, client.Right - 1, client.Bottom - 1);
                        break;
                    case GroupBoxHeaderPosition.RightInsideBorder:
                        content = Rectangle.FromLTRB(client.Left + 1, client.Top + 1, header.Left, client.Bottom - 1);
                        break;
                    default:
                        content = Rectangle.FromLTRB(client.Left + 1, header.Bottom, client.Right - 1, client.Bottom - 1);
                        break;
                }
                if (ContentPadding == null)
                    return content;
                return Rectangle.FromLTRB(content.Left + ContentPadding.Left, content.Top + ContentPadding.Top,
                    Math.Max(content.Left + ContentPadding.Left, content.Right - ContentPadding.Right),
                    Math.Max(content.Top + ContentPadding.Top, content.Bottom - ContentPadding.Bottom));
            }
        }

        private bool IsVertical
        {
            get { return m_headerPosition == GroupBoxHeaderPosition.LeftInsideBorder || m_headerPosition == GroupBoxHeaderPosition.RightInsideBorder; }
        }

        private Font HeaderFont
        {
            get { return m_headerFont ?? (m_headerFont = m_headerAppearance.FontData.Apply(Font)); }
        }

        private int HeaderExtent
        {
            get { return HeaderFont.Height + HeaderPadding; }
        }

        private Rectangle HeaderBounds
        {
            get
            {
                Rectangle client = ClientRectangle;
                switch (m_headerPosition)
                {
                    case GroupBoxHeaderPosition.LeftInsideBorder:
                        return new Rectangle(client.Left, client.Top, HeaderExtent, client.Height);
                    case GroupBoxHeaderPosition.RightInsideBorder:
                        return new Rectangle(client.Right - HeaderExtent, client.Top, HeaderExtent, client.Height);
                    // Bottom and on-border positions also put the header at the top in this stub,
                    // while Infragistics draws bottom headers at the bottom and on-border headers
                    // across the border line.
                    default:
                        return new Rectangle(client.Left, client.Top, client.Width, HeaderExtent);
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (ExpandedSize.IsEmpty)
                ExpandedSize = Size;
        }

        /// <summary>Collapses the box to its header or expands it to ExpandedSize.</summary>
        private void ToggleExpansion()
        {
            SuspendLayout();
            if (m_expanded)
            {
                ExpandedSize = Size;
                m_expanded = false;
                foreach (Control control in Controls)
                    control.Visible = false;
                if (IsVertical)
                    Width = HeaderExtent;
                else
                    Height = HeaderExtent;
            }
            else
            {
                m_expanded = true;
                Size = ExpandedSize;
                foreach (Control control in Controls)
                    control.Visible = true;
            }
            ResumeLayout(true);
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is UltraExpandableGroupBoxPanel)
                e.Control.Dock = DockStyle.Fill;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && HeaderBounds.Contains(e.Location) && HeaderClickAction != GroupBoxHeaderClickAction.Default)
                ToggleExpansion();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool hot = HeaderBounds.Contains(e.Location);
            Cursor = hot && m_headerAppearance.Cursor != null ? m_headerAppearance.Cursor : Cursors.Default;
            if (hot != m_hot)
            {
                m_hot = hot;
                if (UseHotTracking == DefaultableBoolean.True)
                    Invalidate(HeaderBounds);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_hot = false;
            Cursor = Cursors.Default;
            Invalidate(HeaderBounds);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle header = HeaderBounds;
            if (!m_headerAppearance.Fill(g, header, Enabled))
                g.FillRectangle(SystemBrushes.ControlLight, header);
            if (m_hot && UseHotTracking == DefaultableBoolean.True)
            {
                using (var brush = new SolidBrush(Color.FromArgb(60, SystemColors.Highlight)))
                    g.FillRectangle(brush, header);
            }

            string caption = Text;
            if (m_expansionIndicator != GroupBoxExpansionIndicator.None && HeaderClickAction != GroupBoxHeaderClickAction.Default)
                caption = (m_expanded ? "\u25B2 " : "\u25BC ") + caption;
            var format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
            format.Alignment = m_captionAlignment == GroupBoxCaptionAlignment.Far ? StringAlignment.Far
                : m_captionAlignment == GroupBoxCaptionAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
            if (IsVertical && m_verticalTextOrientation != GroupBoxVerticalTextOrientation.Horizontal)
                format.FormatFlags |= StringFormatFlags.DirectionVertical;
            Color foreColor = m_headerAppearance.ForeColor.IsEmpty ? ForeColor : m_headerAppearance.ForeColor;
            using (var brush = new SolidBrush(Enabled ? foreColor : SystemColors.GrayText))
            {
                Rectangle text = Rectangle.Inflate(header, -HeaderPadding / 2, -HeaderPadding / 2);
                g.DrawString(caption, HeaderFont, brush, text, format);
            }

            using (var pen = new Pen(m_headerAppearance.BorderColor.IsEmpty ? SystemColors.ControlDark : m_headerAppearance.BorderColor))
            {
                // The outer border is this plain rectangle whatever BorderStyle says, and only
                // HeaderDoubleSolid adds a second line under a top header, while Infragistics
                // draws each border style in its own way.
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                if (m_borderStyle == GroupBoxBorderStyle.HeaderDoubleSolid && !IsVertical)
                    g.DrawLine(pen, header.Left, header.Bottom - 2, header.Right, header.Bottom - 2);
                if (!IsVertical)
                    g.DrawLine(pen, header.Left, header.Bottom - 1, header.Right, header.Bottom - 1);
            }
        }

        private void HookAppearances()
        {
            m_headerAppearance.Changed -= Appearance_Changed;
            m_headerAppearance.Changed += Appearance_Changed;
            m_contentAreaAppearance.Changed -= Appearance_Changed;
            m_contentAreaAppearance.Changed += Appearance_Changed;
            Appearance_Changed(this, EventArgs.Empty);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            ResetHeaderFont();
            base.OnFontChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ResetHeaderFont();
            base.Dispose(disposing);
        }

        private void ResetHeaderFont()
        {
            if (m_headerFont != null && m_headerFont != Font)
                m_headerFont.Dispose();
            m_headerFont = null;
        }

        /// <summary>
        /// Of ContentAreaAppearance only BackColor is used in this stub, copied to the box itself,
        /// while Infragistics also draws the content area's gradient, border and image.
        /// </summary>
        private void Appearance_Changed(object sender, EventArgs e)
        {
            ResetHeaderFont();
            // The content panel inherits the back colour of the content area.
            if (!m_contentAreaAppearance.BackColor.IsEmpty)
                BackColor = m_contentAreaAppearance.BackColor;
            PerformLayout();
            Invalidate();
        }
    }
}
