using System.Data.Common;

namespace Jalbeno.DataClasses.Connection
{
    /// <summary>Builds the ADO.NET connection for one kind of database.</summary>
    public interface IServerType
    {
        TsDataBaseType DatabaseType { get; }

        DbConnection CreateConnection(ConnectionInfo connectionInfo);
    }
}
