namespace Jalbeno.DataClasses.Security
{
    /// <summary>The right a user has in a module group.</summary>
    public enum GroupRight
    {
        None = 0,
        Read = 1,
        ReadWrite = 2,
        /// <summary>Allowed (for areas without reading and writing).</summary>
        Allow = ReadWrite
    }
}
