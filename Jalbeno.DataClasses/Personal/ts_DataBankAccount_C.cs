using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The bank accounts of a person, the main one first (none for a person number below 1: a collection to make new accounts with).</summary>
    public class ts_DataBankAccount_C : List<ts_DataBankAccount>
    {
        private readonly TsDBA m_connection;

        public ts_DataBankAccount_C(TsDBA connection)
            : this(connection, -1)
        {
        }

        public ts_DataBankAccount_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataBankAccount.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.Sort", record => new ts_DataBankAccount(connection, record), persNr));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataBankAccount GetNew()
        {
            return new ts_DataBankAccount(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("BankAccount");
        }
    }
}
