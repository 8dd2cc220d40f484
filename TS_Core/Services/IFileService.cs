using System;

namespace Jalbeno.Core.Services
{
    /// <summary>Files of the program: asks the user for a file and hands its name to the action writing or reading it.</summary>
    public interface IFileService
    {
        /// <summary>Asks where to save (proposing the name), then lets save write the file.</summary>
        FileOperationResult SaveAs(string suggestedName, Action<string> save, FileErrorAction errorAction, string filter, bool overwritePrompt);

        /// <summary>Asks for a file, then lets load read it.</summary>
        FileOperationResult Open(Action<string> load, FileErrorAction errorAction, string filter);
    }
}
