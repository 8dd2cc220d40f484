namespace Jalbeno.AttachmentClient
{
    /// <summary>The category of an attachment.</summary>
    public enum AttachmentCategory
    {
        Document = 0
    }
}
