namespace Jalbeno.DataClasses
{
    /// <summary>The kind of database a connection reaches.</summary>
    public enum TsDataBaseType
    {
        SqlServer,
        Access
    }
}
