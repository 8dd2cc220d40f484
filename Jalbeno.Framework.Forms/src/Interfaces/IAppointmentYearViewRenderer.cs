using System.Drawing;

namespace Jalbeno.Framework.Forms.Interfaces
{
    /// <summary>Draws an appointment into its line of a year view day.</summary>
    public interface IAppointmentYearViewRenderer
    {
        void Render(Graphics graphics, Rectangle rectangle, IAppointment appointment, bool hasDouble);
    }
}
