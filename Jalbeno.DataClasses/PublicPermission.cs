namespace Jalbeno.DataClasses
{
    /// <summary>Who sees an attachment: the owner group only, or everyone who sees the data it belongs to.</summary>
    public enum PublicPermission
    {
        Private = 0,
        Public = 1
    }
}
