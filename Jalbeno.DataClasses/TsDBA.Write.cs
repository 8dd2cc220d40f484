using System;
using System.Linq;

namespace Jalbeno.DataClasses
{
    public partial class TsDBA
    {
        /// <summary>
        /// Inserts a row and returns the key the database gave it (the key column has a sequence or is an
        /// identity column). The columns take the values in their order.
        /// </summary>
        public int Insert(string table, string keyColumn, string[] columns, object[] values)
        {
            string names = string.Join(", ", columns);
            string parameters = string.Join(", ", columns.Select((c, i) => "@p" + i));
            string sql = IsPostgreSql
                ? "INSERT INTO " + table + " (" + names + ") VALUES (" + parameters + ") RETURNING " + keyColumn
                : "INSERT INTO " + table + " (" + names + ") OUTPUT INSERTED." + keyColumn + " VALUES (" + parameters + ")";
            return Convert.ToInt32(ExecuteScalar(sql, values));
        }

        /// <summary>Updates the columns of the row with the key; false when there is no such row.</summary>
        public bool Update(string table, string keyColumn, int key, string[] columns, object[] values)
        {
            string assignments = string.Join(", ", columns.Select((c, i) => c + " = @p" + i));
            return ExecuteNonQuery("UPDATE " + table + " SET " + assignments + " WHERE " + keyColumn + " = @p" + columns.Length,
                                   values.Concat(new object[] { key }).ToArray()) > 0;
        }

        /// <summary>Deletes the row with the key; false when there was no such row.</summary>
        public bool Delete(string table, string keyColumn, int key)
        {
            return ExecuteNonQuery("DELETE FROM " + table + " WHERE " + keyColumn + " = @p0", key) > 0;
        }
    }
}
