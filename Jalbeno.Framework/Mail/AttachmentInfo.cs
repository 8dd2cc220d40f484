using System.IO;

namespace Jalbeno.Framework.Mail
{
    /// <summary>A file attached to a mail: its content, the name it is shown with and its content id.</summary>
    public struct AttachmentInfo
    {
        public Stream Stream;

        public string DisplayName;

        public string ContentId;
    }
}
