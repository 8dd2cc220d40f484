namespace Jalbeno.Core.Documents
{
    /// <summary>Writes a document to the file the output service chose.</summary>
    public delegate void FileOperationHandler(string fileName);
}
