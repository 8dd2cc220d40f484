using System;

namespace Jalbeno.Core.Forms.Views
{
    /// <summary>The preview of a document: what its mail function (PropertyBag "mailfunction") is given.</summary>
    public class TsDocumentPreviewView
    {
        /// <summary>Mails the document the preview saved.</summary>
        public delegate void MailDocument(object sender, MaildocumentEventArgs e);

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
}
