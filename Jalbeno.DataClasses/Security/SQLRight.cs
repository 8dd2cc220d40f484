namespace Jalbeno.DataClasses.Security
{
    /// <summary>The right of the logged-in user on a table, ordered from none to writing.</summary>
    public enum SQLRight
    {
        None = 0,
        Read = 1,
        Write = 2,
        /// <summary>Writing and deleting rows.</summary>
        Delete = 3,
        ReadOnly = Read,
        ReadWrite = Write,
        eReadWrite = Write,
        Change = Write,
        EditRight = Write,
        Edit = Write,
        FullAccess = Delete,
        rights_UpdAccess = Write
    }
}
