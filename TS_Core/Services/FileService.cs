namespace Jalbeno.Core.Services
{
    /// <summary>The IFileService registered by the program start.</summary>
    public class FileService : IFileService
    {
    }
}
