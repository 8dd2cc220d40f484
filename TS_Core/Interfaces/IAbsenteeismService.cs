namespace Jalbeno.Core.Interfaces
{
    /// <summary>Absences of persons. Its members come with the parts that call them.</summary>
    public interface IAbsenteeismService
    {
    }
}
