namespace Jalbeno.DataClasses.Security
{
    /// <summary>The right of the logged-in user on a table, ordered from none to writing; the parts give each several names.</summary>
    public enum SQLRight
    {
        None = 0,
        Read = 1,
        Write = 2,

        // The names part 023 gives the rights.
        /// <summary>Not yet asked.</summary>
        UNINITIALIZED = -1,
        Invisible = None,
        NoRight = None,
        NoAccess = None,
        Deny = None,
        NonSelectable = None,
        Lesen = Read,
        View = Read,
        Schreiben = Write,
        CanWrite = Write,
        Change = Write,
        Right = Write,
        Update = Write,
        Full = Write,

        // The names part 030 gives the rights.
        /// <summary>Writing and deleting rows.</summary>
        Delete = 3,
        ReadOnly = Read,
        ReadWrite = Write,
        eReadWrite = Write,
        EditRight = Write,
        Edit = Write,
        FullAccess = Delete,
        // The names part 026 gives the rights.
        ReadPermissions = Read,
        PermissionsDenied = None,
        rights_UpdAccess = Write
    }
}
