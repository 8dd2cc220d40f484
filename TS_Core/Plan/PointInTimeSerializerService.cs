namespace Jalbeno.Core.Plan
{
    /// <summary>The IPointInTimeSerializerService registered by the program start.</summary>
    public class PointInTimeSerializerService : IPointInTimeSerializerService
    {
    }
}
