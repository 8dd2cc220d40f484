/*
 * Draws one appointment into a given rectangle. Render first fills the background, then draws the
 * text on top of it. The text is the appointment's times followed by the appointment formatted
 * with Format, and the font is derived from Font. The GetText overloads share the Format and
 * ShowTime properties, so text for other uses matches the drawn text.
 */
using System.Drawing;
using Jalbeno.Framework.Forms.Interfaces;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.Controls
{
    public class AppointmentYearViewRenderer : IAppointmentYearViewRenderer
    {
        public string Format { get; set; }
        public ShowTimes ShowTime { get; set; }
        public Font Font { get; set; }
        public bool UseHighlightText { get; set; }
        /// <summary>
        /// NoWrap keeps each appointment on one line inside its rectangle.
        /// </summary>
        protected readonly StringFormat StringFormat = new StringFormat(StringFormatFlags.NoWrap);

        /// <summary>
        /// The order matters: filling after drawing would paint over the text.
        /// </summary>
        public virtual void Render(Graphics graphics, Rectangle rectangle, IAppointment appointment, bool hasDouble)
        {
            FillBackground(graphics, rectangle, appointment);
            DrawString(graphics, rectangle, appointment, hasDouble);
        }

        protected Font GetFont(IAppointment appointment)
        {
            var style = FontStyle.Regular;
            // Style starts as Regular, which has no flags, so each XOR only adds a flag. A
            // highlighted, planned appointment gets Bold|Italic.
            if (UseHighlightText && appointment.Highlight)
                style ^= FontStyle.Bold;
            if (appointment.AppStatus == eAppStatus.Planned)
                style ^= FontStyle.Italic;

            // A new Font is built from Font on every call, so Font must be set before rendering.
            return new Font(Font, style);
        }

        protected void FillBackground(Graphics graphics, Rectangle rectangle, IAppointment appointment)
        {
            var colors = appointment.Colors;
            // Color.Empty means no background, and the rectangle is left untouched.
            if (colors.BackColor != Color.Empty)
                using (var brush = new SolidBrush(appointment.Colors.BackColor))
                    graphics.FillRectangle(brush, rectangle);
        }

        /// <summary>
        /// The font from GetFont is new on each call, so it is disposed here once the text is
        /// drawn.
        /// </summary>
        protected void DrawString(Graphics graphics, Rectangle rectangle, IAppointment appointment, bool hasDouble)
        {
            using (var font = GetFont(appointment))
            using (var brush = new SolidBrush(appointment.Colors.ForeColor))
                graphics.DrawString(GetText(appointment, hasDouble), font, brush, rectangle, StringFormat);
        }

        protected string GetText(IAppointment appointment, bool hasDouble)
        {
            return GetText(appointment, Format, ShowTime, hasDouble);
        }

        protected string GetText(IAppointment appointment, string format, ShowTimes showTime, bool hasDouble)
        {
            // The times from ts_DateTime.GetTimes come first, then the appointment formatted with
            // Format and a null format provider.
            var text = ts_DateTime.GetTimes(appointment, showTime) + appointment.ToString(format, null);
            // hasDouble appends a "*" marker. The public GetText overloads never add it.
            if (hasDouble)
                text += "*";
            return text;
        }

        /// <summary>
        /// This overload uses the Format property with the caller's showTime, so only the time
        /// display can differ from what Render draws.
        /// </summary>
        public virtual string GetText(IAppointment appointment, ShowTimes showTime)
        {
            return ts_DateTime.GetTimes(appointment, showTime) + appointment.ToString(Format, null);
        }

        public virtual string GetText(IAppointment appointment)
        {
            return GetText(appointment, ShowTime);
        }
    }
}
