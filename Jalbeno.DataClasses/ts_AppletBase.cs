namespace Jalbeno.DataClasses
{
    /// <summary>Permissions of the program's modules.</summary>
    public static class ts_AppletBase
    {
        /// <summary>What a user may do with the days (statuses) of persons, in increasing order.</summary>
        public enum ApplicationPermissions
        {
            None = 0,
            ViewOwnTDay = 1,
            ViewAnyTDay = 2,
            EditAnyTDay = 3
        }
    }
}
