using Jalbeno.DataClasses;

namespace Jalbeno.Tests.Start
{
    /// <summary>
    /// The rows the tests write: each test class takes its own range of keys and removes the rows of
    /// that range before (and after) its work.
    /// </summary>
    public static class TestRows
    {
        /// <summary>
        /// Deletes from each table the rows whose key lies from first to last (both in); the tables are
        /// given as "Table:KeyColumn", the referring ones before those they refer to.
        /// </summary>
        public static void Delete(TsDBA db, int first, int last, params string[] tableKeys)
        {
            foreach (string tableKey in tableKeys)
            {
                string[] parts = tableKey.Split(':');
                db.ExecuteNonQuery("DELETE FROM " + parts[0] + " WHERE " + parts[1] + " BETWEEN @p0 AND @p1", first, last);
            }
        }
    }
}
