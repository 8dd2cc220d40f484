using Jalbeno.AttachmentClient;
using Jalbeno.DataClasses;

namespace Jalbeno.Core
{
    /// <summary>A file of the attachment service linked to a row (ConnectedData, the link that is saved), with a note.</summary>
    public interface IDataClassAttachment
    {
        AttachmentInfo Attachment { get; set; }

        IDataClass ConnectedData { get; set; }

        string Note { get; set; }
    }
}
