using System;

namespace Jalbeno.DataClasses
{
    /// <summary>The table LogConfirmation: which user acknowledged which entry of the change history.</summary>
    public class ts_dataLogConfirmation
    {
        /// <summary>The page of an activity a change concerns.</summary>
        public enum eTab
        {
            Persons = 0,
            Productions = 1
        }

        /// <summary>Records that the user acknowledged the entry (once; a second time changes nothing).</summary>
        public static void Confirm(TsDBA connection, int historyId, string userName)
        {
            connection.ExecuteNonQuery("INSERT INTO LogConfirmation (HistoryID, UserName, ConfirmedAt) SELECT @p0, @p1, @p2 " +
                                       "WHERE NOT EXISTS (SELECT 1 FROM LogConfirmation c WHERE c.HistoryID = @p0 AND c.UserName = @p1)",
                historyId, userName, DateTime.Now);
        }
    }
}
