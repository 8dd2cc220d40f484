namespace Jalbeno.DataClasses.Security
{
    /// <summary>The permission of the session's user on a kind of data, ordered from none to write.</summary>
    public enum ts_enumRight
    {
        None = 0,
        Read = 1,
        Write = 2
    }
}
