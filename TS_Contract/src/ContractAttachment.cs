using Jalbeno.AttachmentClient;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract
{
    /// <summary>A file attached to a contract document: the attachment service's file and the document's entry of it.</summary>
    public class ContractAttachment
    {
        public AttachmentInfo Attachment { get; set; }

        public ts_DataContractDocumentAttachment ContractDocumentAttachmentInformations { get; set; }

        /// <summary>The name of the file.</summary>
        public string Name
        {
            get { return Attachment.FileName; }
            set { Attachment.FileName = value; }
        }

        public KnownFileType FileType
        {
            get { return Attachment.FileType; }
            set { Attachment.FileType = value; }
        }

        /// <summary>The description of the file.</summary>
        public string Note
        {
            get { return Attachment.Description; }
            set { Attachment.Description = value; }
        }
    }
}
