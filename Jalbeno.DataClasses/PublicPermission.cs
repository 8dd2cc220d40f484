namespace Jalbeno.DataClasses
{
    /// <summary>Who besides the owner group may see an attachment: nobody (None, Private), or everyone who sees the data it belongs to.</summary>
    public enum PublicPermission
    {
        None = 0,
        Private = None,
        Public = 1
    }
}
