namespace Jalbeno.DataClasses.Security
{
    /// <summary>The right a user has in a group's permission area; the parts name the write right in two ways.</summary>
    public enum GroupRight
    {
        /// <summary>Reading only.</summary>
        None = 0,
        WithPermission = 1,
        Write = WithPermission
    }
}
