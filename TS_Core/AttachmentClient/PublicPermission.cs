namespace Jalbeno.AttachmentClient
{
    /// <summary>Who besides the owner may see an attachment.</summary>
    public enum PublicPermission
    {
        None = 0
    }
}
