namespace Jalbeno.Core.Plan
{
    /// <summary>Serializes points in time. Its members come with the parts that call them.</summary>
    public interface IPointInTimeSerializerService
    {
    }
}
