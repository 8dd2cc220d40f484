namespace Jalbeno.AttachmentClient
{
    /// <summary>A file kept by the attachment service: its number, name and description.</summary>
    public class AttachmentInfo
    {
        public int Id { get; set; }

        public string FileName { get; set; }

        public string Description { get; set; }
    }
}
