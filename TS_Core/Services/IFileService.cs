namespace Jalbeno.Core.Services
{
    /// <summary>Files of the program. Its members come with the parts that call them.</summary>
    public interface IFileService
    {
    }
}
