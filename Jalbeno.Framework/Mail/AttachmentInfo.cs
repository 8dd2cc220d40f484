using System.IO;

namespace Jalbeno.Framework.Mail
{
    /// <summary>A file attached to a mail: its content, the name it is shown with and its content id.</summary>
    public struct AttachmentInfo
    {
        public Stream Stream;

        public string DisplayName;

        public string ContentId;

        /// <summary>The file the content is read from when no stream is given.</summary>
        public string FullFileName;

        /// <summary>The content: the stream, else the file opened.</summary>
        public Stream OpenContent()
        {
            return Stream ?? File.OpenRead(FullFileName);
        }
    }
}
