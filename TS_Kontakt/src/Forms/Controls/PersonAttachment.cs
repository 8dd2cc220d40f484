using Jalbeno.AttachmentClient;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// A file of the attachment service linked to a person (PersonAttachmentPage): the link row is
    /// the connected data; the note is the description of the file, which the attachment service
    /// keeps.
    /// </summary>
    public class PersonAttachment : IDataClassAttachment
    {
        public AttachmentInfo Attachment { get; set; }

        public ts_DataPersonAttachment PersonAttachmentData { get; set; }

        /// <summary>
        /// Any value that is not a ts_DataPersonAttachment sets PersonAttachmentData to null.
        /// </summary>
        public IDataClass ConnectedData
        {
            get { return PersonAttachmentData; }
            set { PersonAttachmentData = value as ts_DataPersonAttachment; }
        }

        public string Note
        {
            get { return Attachment == null ? null : Attachment.Description; }
            set { Attachment.Description = value; }
        }

        /// <summary>
        /// Category and Sort are fixed: getters return null or 0, setters discard the value.
        /// </summary>
        public AttachmentCategory? Category { get { return null; } set { } }

        public int Sort { get { return 0; } set { } }

        public PublicPermission PublicPermission { get { return PersonAttachmentData.PublicPermission; } set { PersonAttachmentData.PublicPermission = value; } }

        public ts_DataGroup Owner { get { return PersonAttachmentData.Owner; } set { PersonAttachmentData.Owner = value; } }

        public int OwnerId { get; set; }
    }
}
