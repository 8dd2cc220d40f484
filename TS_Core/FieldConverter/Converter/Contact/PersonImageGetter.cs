/*
 * Finds a person's picture in three steps: it reads the person's attachment ids, asks the
 * attachment service resolved from the container for their infos, and opens a stream on the first
 * one whose file name has an image extension. Every missing piece along the way ends in null
 * rather than an exception: no person, no or unavailable service, no ids, a failed call or no
 * image. The field name is never read.
 */
using System;
using System.IO;
using System.Linq;
using Jalbeno.AttachmentClient;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.FieldConverter.Converter.Contact
{
    /// <summary>The picture of a person: the first of its attachments that is an image file (any image field name); none without the attachment service.</summary>
    public class PersonImageGetter : IImageGetter<ts_DataPersonal>
    {
        /// <summary>
        /// Compared case-insensitively at the lookup, so "PHOTO.JPG" matches ".jpg".
        /// </summary>
        private static readonly string[] s_imageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff" };

        public Stream GetImage(ts_DataPersonal person, string fieldName)
        {
            if (person == null)
                return null;
            IAttachmentToolsService service = Dependency.Resolve<IAttachmentToolsService>();
            if (service == null || !service.IsAttachmentServiceAvailable())
                return null;
            // Reads the person's attachment rows through the current connection. An empty id list
            // returns before the service is called at all.
            int[] ids = new ts_DataPersonAttachment_C(ts_evt.aktConnection, person).Select(a => a.AttachmentId).ToArray();
            if (ids.Length == 0)
                return null;
            var attachments = service.GetAttachments(ids);
            if (!attachments.Success)
                return null;
            // A null file name becomes empty, and its empty extension matches nothing. When
            // several attachments are images, the order of ReturnValue decides which one is shown.
            AttachmentInfo picture = attachments.ReturnValue.FirstOrDefault(a => s_imageExtensions.Contains(Path.GetExtension(a.FileName ?? string.Empty), StringComparer.OrdinalIgnoreCase));
            if (picture == null)
                return null;
            var stream = service.GetAttachmentStream(picture);
            return stream.Success ? stream.ReturnValue : null;
        }
    }
}
