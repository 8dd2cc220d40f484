namespace Jalbeno.AttachmentClient
{
    /// <summary>A file of the attachment store: its key there and its name.</summary>
    public class AttachmentInfo
    {
        public int Id { get; set; }

        public string FileName { get; set; }
    }
}
