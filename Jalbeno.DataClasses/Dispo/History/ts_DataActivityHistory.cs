/*
 * Maps rows of the activity change log to read-only entries and appends new ones when change
 * logging is switched on. Write copies the activity's number, date and sub-number, so the entry
 * keeps them as they were when the change happened. The next HistoryID is computed inside the
 * insert itself.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo.History
{
    /// <summary>One row of the table ActivityHistory: a change of an activity (of its date and type as they were then).</summary>
    public class ts_DataActivityHistory : ts_DataClass, IHistoryEntry
    {
        /// <summary>
        /// The record constructor reads indexes 0 to 7 in this column order.
        /// </summary>
        internal const string SelectSql = "SELECT t.HistoryID, t.AuffNr, t.Datum, t.AuffTNr, t.Tab, t.ChangeType, t.Irrelevant, t.Description, t.LastModified, t.UserModified FROM ActivityHistory t";

        /// <summary>
        /// The values are stored as integers, and Write casts them to int, so the numbers must stay
        /// stable for rows already written.
        /// </summary>
        public enum ts_ChangeType
        {
            New = 1,
            Changed = 2,
            Deleted = 3
        }

        internal ts_DataActivityHistory(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            HistoryID = Field<int>(record, 0);
            AuffNr = Field<int>(record, 1);
            Datum = Field<DateTime>(record, 2);
            AuffTNr = Field<int>(record, 3);
            Tab = Field<ts_dataLogConfirmation.eTab>(record, 4);
            ChangeType = Field<ts_ChangeType>(record, 5);
            Irrelevant = Field<bool>(record, 6);
            Description = Field<string>(record, 7);
        }

        public override int Value
        {
            get { return HistoryID; }
        }

        public int HistoryID { get; private set; }

        public int AuffNr { get; private set; }

        public DateTime Datum { get; private set; }

        public int AuffTNr { get; private set; }

        public ts_dataLogConfirmation.eTab Tab { get; private set; }

        public ts_ChangeType ChangeType { get; private set; }

        public bool Irrelevant { get; private set; }

        public string Description { get; private set; }

        /// <summary>Records a change of the activity with the description, under the next free number.</summary>
        public static void Write(TsDBA connection, ts_DataAuff activity, ts_dataLogConfirmation.eTab tab, ts_ChangeType changeType, string description)
        {
            // With logging off, nothing is written and no error is reported.
            if (!Global.ts_evt.UpdateLog)
                return;
            // INSERT ... SELECT takes one more than the highest HistoryID, or 1 on an empty table;
            // with ids 1 to 41, the new entry gets 42. Irrelevant is not in the column list, so
            // this statement leaves it unset.
            connection.ExecuteNonQuery("INSERT INTO ActivityHistory (HistoryID, AuffNr, Datum, AuffTNr, Tab, ChangeType, Description, LastModified, UserModified) " +
                                       "SELECT COALESCE(MAX(HistoryID), 0) + 1, @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7 FROM ActivityHistory",
                activity.AuffNr, activity.Datum, activity.AuffTNr, (int)tab, (int)changeType, description, DateTime.Now, connection.UserName);
        }

        public override string ToString()
        {
            // {0:d} formats Datum as a short date in the current culture, followed by the
            // description and then the modifying user and time in parentheses.
            return string.Format("{0:d} {1} ({2}, {3})", Datum, Description, UserNameModified, LastModified);
        }
    }
}
