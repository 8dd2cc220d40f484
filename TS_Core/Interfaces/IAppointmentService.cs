namespace Jalbeno.Core.Interfaces
{
    /// <summary>Appointments of persons. Its members come with the parts that call them.</summary>
    public interface IAppointmentService
    {
    }
}
