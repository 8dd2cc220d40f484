using Jalbeno.AttachmentClient;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract
{
    /// <summary>A file attached to a contract document: the attachment service's file and the document's entry of it.</summary>
    public class ContractAttachment
    {
        public AttachmentInfo Attachment { get; set; }

        public ts_DataContractDocumentAttachment ContractDocumentAttachmentInformations { get; set; }
    }
}
