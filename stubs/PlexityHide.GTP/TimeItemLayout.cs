// Stand-in for PlexityHide.GTP (not served): how a time item is drawn and what the user may do with it.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PlexityHide.GTP
{
    public class TimeItemLayout : ICloneable
    {
        public TimeItemLayout()
        {
            Color = Color.SkyBlue;
            GradientColor = Color.White;
            FrameColor = Color.Black;
            TopInset = 2;
            BottomInset = 2;
        }

        public string Name { get; set; }
        public Color Color { get; set; }
        public Color GradientColor { get; set; }
        public Color FrameColor { get; set; }
        public BrushKind BrushKind { get; set; }
        public HatchStyle HatchStyle { get; set; }
        public TimeItemStyle TimeItemStyle { get; set; }
        public int TopInset { get; set; }
        public int BottomInset { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowChangeRow { get; set; }
        public bool AllowResizeEast { get; set; }
        public bool AllowResizeWest { get; set; }
        public bool AllowLinkReAssignStart { get; set; }
        public bool AllowLinkReAssignTarget { get; set; }
        public bool AllowLinkSelectionStart { get; set; }
        public bool AllowLinkSelectionTarget { get; set; }
        public TimeSpan SnapStartTime { get; set; }
        public TimeSpan SnapStopTime { get; set; }
        public bool Shadow { get; set; }
        public Color ShadowColor { get; set; }
        public Color ShadowFrameColor { get; set; }
        public Color SelectHandles { get; set; }
        public int ImageIndex { get; set; }
        public bool FixedSizeUse { get; set; }
        public int FixedSize { get; set; }
        public bool ExtraAddOnDraw { get; set; }
        public bool DrawDetailsEvenForVerySmallTimeItems { get; set; }
        public bool BlockedTimeShow { get; set; }
        public Calendar BlockedTimeCalendar { get; set; }
        public bool BlockedTimeCalculatedStop { get; set; }
        public Color ConflictAreaColor { get; set; }
        public ConflictAreaDrawStyle ConflictAreaDrawStyle { get; set; }
        public HatchStyle ConflictAreaHatchStyle { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>The brush of an item in the rectangle.</summary>
        internal Brush CreateBrush(Rectangle rect)
        {
            switch (BrushKind)
            {
                case BrushKind.Gradient:
                    return new LinearGradientBrush(new Rectangle(rect.X, rect.Y, Math.Max(rect.Width, 1), Math.Max(rect.Height, 1)), Color, GradientColor, LinearGradientMode.Vertical);
                case BrushKind.Hatch:
                    return new HatchBrush(HatchStyle, Color, GradientColor);
                default:
                    return new SolidBrush(Color);
            }
        }
    }
}
