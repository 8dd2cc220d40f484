/*
 * Maps one DutyRosterPeriod row, a department's status for a date range, and writes it back. Save
 * inserts while the key is 0 and updates otherwise. The department and the status are stored only
 * as IDs and are looked up in the basic data cache on each read of Department or Status, whose
 * setters are the only way to change those IDs after loading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso.DutyRosterRelease
{
    /// <summary>One row of the table DutyRosterPeriod: the status the duty roster of a department got for a period (each change of the status is a row of its own).</summary>
    public partial class ts_DataDutyRosterPeriod : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.DutyRosterPeriodID, t.DienstplanArtenID, t.Von, t.Bis, t.StatusID, t.LastModified, t.UserModified FROM DutyRosterPeriod t";

        internal ts_DataDutyRosterPeriod(TsDBA connection) : base(connection)
        {
        }

        /// <summary>
        /// Reads by column position in SelectSql's order; the table's columns Von and Bis become
        /// Start and End.
        /// </summary>
        internal ts_DataDutyRosterPeriod(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DutyRosterPeriodID = Field<int>(record, 0);
            DienstplanArtenID = Field<int>(record, 1);
            Start = Field<DateTime>(record, 2);
            End = Field<DateTime>(record, 3);
            StatusID = Field<int>(record, 4);
        }

        public override int Value
        {
            get { return DutyRosterPeriodID; }
        }

        public int DutyRosterPeriodID { get; internal set; }

        public int DienstplanArtenID { get; private set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public int StatusID { get; private set; }

        /// <summary>True until the row is saved.</summary>
        public bool IsNew
        {
            get { return DutyRosterPeriodID == 0; }
        }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                Touch();
                if (IsNew)
                {
                    // The new key is read back in the same command, as the largest
                    // DutyRosterPeriodID after the insert.
                    DutyRosterPeriodID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO DutyRosterPeriod (DienstplanArtenID, Von, Bis, StatusID, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5); SELECT MAX(DutyRosterPeriodID) FROM DutyRosterPeriod",
                        DienstplanArtenID, Start, End, StatusID, LastModified, UserModified.UserName));
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE DutyRosterPeriod SET DienstplanArtenID = @p0, Von = @p1, Bis = @p2, StatusID = @p3, LastModified = @p4, UserModified = @p5 WHERE DutyRosterPeriodID = @p6",
                        DienstplanArtenID, Start, End, StatusID, LastModified, UserModified.UserName, DutyRosterPeriodID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                // Only database exceptions become false; others, including one from a null
                // UserModified, pass to the caller.
                error = ex.Message;
                return false;
            }
        }

        public void Delete()
        {
            Connection.ExecuteNonQuery("DELETE FROM DutyRosterPeriod WHERE DutyRosterPeriodID = @p0", DutyRosterPeriodID);
        }

        public Zeitraum Period
        {
            // A new Zeitraum is built from Start and End on every read.
            get { return new Zeitraum(Start, End); }
        }

        public ts_DataDienstplanArten Department
        {
            // Looks the department up in the cache by DienstplanArtenID on every read. The setter
            // copies only the ID and throws a NullReferenceException when given null.
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(ts_BasicData.DienstplanArten, DienstplanArtenID); }
            set { DienstplanArtenID = value.DienstplanArtenID; }
        }

        public ts_DataDutyRosterPeriodStatus Status
        {
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataDutyRosterPeriodStatus>(ts_BasicData.DutyRosterPeriodStatus, StatusID); }
            // As with Department, only StatusID is stored, and setting a null status throws.
            set { StatusID = value.StatusID; }
        }

        public void Save()
        {
            string error;
            // Turns the false from the other overload into an InvalidOperationException that
            // carries the database message.
            if (!Save(out error))
                throw new InvalidOperationException(error);
        }
    }
}
