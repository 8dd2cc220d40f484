namespace Jalbeno.AttachmentClient
{
    /// <summary>A file kept by the attachment service: its number, name, description, original name and kind.</summary>
    public class AttachmentInfo
    {
        public int Id { get; set; }

        public string FileName { get; set; }

        public string Description { get; set; }

        /// <summary>The name of the file as it was added.</summary>
        public string OriginalFileName { get; set; }

        public KnownFileType FileType { get; set; }
    }
}
