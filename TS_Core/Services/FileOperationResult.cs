namespace Jalbeno.Core.Services
{
    /// <summary>How a file operation ended.</summary>
    public enum FileOperationResult
    {
        OK = 0,
        Sucessful = OK,
        Canceled = 1,
        Failed = 2
    }
}
