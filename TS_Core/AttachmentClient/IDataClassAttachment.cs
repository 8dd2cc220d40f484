using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.AttachmentClient
{
    /// <summary>The link of an attachment to the row it belongs to, with its note, position, category, permission and owner.</summary>
    public interface IDataClassAttachment
    {
        IDataClass ConnectedData { get; set; }

        AttachmentInfo Attachment { get; set; }

        string Note { get; set; }

        AttachmentCategory? Category { get; set; }

        int Sort { get; set; }

        PublicPermission PublicPermission { get; set; }

        ts_DataGroup Owner { get; set; }

        int OwnerId { get; set; }
    }
}
