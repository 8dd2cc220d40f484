using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Jalbeno.Framework.Mail;

namespace Jalbeno.Core.Mailing
{
    public static class MailingTools
    {
        private static readonly Regex ImageSource = new Regex("(<img[^>]*\\ssrc=[\"'])([^\"']+)([\"'])", RegexOptions.IgnoreCase);

        /// <summary>
        /// The images of the HTML body that are files (paths or file: addresses) become attachments with a
        /// content id, and the body points to them ("cid:"); throws UriFormatException for a bad address.
        /// </summary>
        public static List<AttachmentInfo> ReplaceImagesInHtmlMailText(ref string html)
        {
            var images = new List<AttachmentInfo>();
            if (string.IsNullOrEmpty(html))
                return images;
            html = ImageSource.Replace(html, match =>
            {
                string source = match.Groups[2].Value;
                if (source.StartsWith("cid:") || source.StartsWith("http:") || source.StartsWith("https:") || source.StartsWith("data:"))
                    return match.Value;
                string path = source.StartsWith("file:") ? new System.Uri(source).LocalPath : source;
                string contentId = "image" + images.Count;
                images.Add(new AttachmentInfo { FullFileName = path, DisplayName = Path.GetFileName(path), ContentId = contentId });
                return match.Groups[1].Value + "cid:" + contentId + match.Groups[3].Value;
            });
            return images;
        }
    }
}
