using System;

namespace Jalbeno.Core.Forms.Views.TsDocumentPreviewView
{
    /// <summary>A document of a preview to be mailed: the file it was saved to.</summary>
    public class MaildocumentEventArgs : EventArgs
    {
        public MaildocumentEventArgs(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }
}
