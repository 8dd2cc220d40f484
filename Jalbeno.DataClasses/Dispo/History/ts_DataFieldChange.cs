/*
 * Reads and writes rows of AuffDetailsHistory. The constructor takes the columns by position in
 * SelectSql's order, and the loaded object is read-only. Load returns one activity's changes
 * ordered by ChangeDate, then HistoryId. Add inserts a new row without building an object.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Jalbeno.DataClasses.Dispo.History
{
    /// <summary>One row of the table AuffDetailsHistory: the new value a field of an activity's details got, and when.</summary>
    public class ts_DataFieldChange : ts_DataClass
    {
        /// <summary>
        /// The constructor reads indexes 0 to 4 in this column order, so changing the list means
        /// changing those indexes too.
        /// </summary>
        internal const string SelectSql = "SELECT t.HistoryId, t.AuffNr, t.FieldName, t.NewValue, t.ChangeDate, t.LastModified, t.UserModified FROM AuffDetailsHistory t";

        internal ts_DataFieldChange(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            HistoryId = Field<int>(record, 0);
            AuffNr = Field<int>(record, 1);
            FieldName = Field<string>(record, 2);
            NewValue = Field<string>(record, 3);
            ChangeDate = Field<DateTime>(record, 4);
        }

        public override int Value
        {
            get { return HistoryId; }
        }

        public int HistoryId { get; private set; }

        public int AuffNr { get; private set; }

        public string FieldName { get; private set; }

        /// <summary>The value as text; empty when the field was cleared.</summary>
        public string NewValue { get; private set; }

        public DateTime ChangeDate { get; private set; }

        /// <summary>The changes of an activity's details, oldest first.</summary>
        internal static IList<ts_DataFieldChange> Load(TsDBA connection, int activityId)
        {
            // HistoryId breaks ties between changes with the same ChangeDate, which keeps the
            // order stable.
            return connection.Load(SelectSql + " WHERE t.AuffNr = @p0 ORDER BY t.ChangeDate, t.HistoryId", record => new ts_DataFieldChange(connection, record), activityId);
        }

        /// <summary>
        /// The change date is written to both ChangeDate and LastModified, so the two columns hold
        /// the same moment. HistoryId is passed as the key column and is not among the written
        /// columns.
        /// </summary>
        internal static void Add(TsDBA connection, int activityId, string fieldName, string newValue, DateTime changeDate, string userName)
        {
            connection.Insert("AuffDetailsHistory", "HistoryId", new[] { "AuffNr", "FieldName", "NewValue", "ChangeDate", "LastModified", "UserModified" },
                              new object[] { activityId, fieldName, newValue, changeDate, changeDate, userName });
        }
    }
}
