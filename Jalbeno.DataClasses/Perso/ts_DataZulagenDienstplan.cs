/*
 * Holds one bonus booked on a duty roster entry, read from ZulagenDienstplan, and writes it back.
 * A key of 0 marks a row that is not yet stored. Save inserts such a row and takes its key from
 * the database, and later calls to Save update it. Delete removes the row and sets the key back to
 * 0. The roster entry is loaded once and cached, the bonus type is queried on every read, and the
 * cost unit comes from the basic data cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table ZulagenDienstplan: a bonus booked on a duty roster entry, its value and cost unit.</summary>
    public partial class ts_DataZulagenDienstplan : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ZulagenDienstplanID, t.DienstplanID, t.ZulageID, t.Wert, t.CostUnitID, t.Bemerkung, t.Percentage, t.SalaryLevelID, t.LastModified, t.UserModified FROM ZulagenDienstplan t";

        internal ts_DataZulagenDienstplan(TsDBA connection) : base(connection)
        {
        }

        /// <summary>
        /// Ordinals 0 to 7 follow SelectSql; Percentage and SalaryLevelID are read as nullable, so
        /// a NULL column gives null.
        /// </summary>
        internal ts_DataZulagenDienstplan(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ZulagenDienstplanID = Field<int>(record, 0);
            DienstplanID = Field<int>(record, 1);
            ZulageID = Field<int>(record, 2);
            Wert = Field<double>(record, 3);
            CostUnitID = Field<int?>(record, 4);
            Bemerkung = Field<string>(record, 5);
            Percentage = Field<double?>(record, 6);
            SalaryLevelID = Field<int?>(record, 7);
        }

        public override int Value
        {
            get { return ZulagenDienstplanID; }
        }

        public int ZulagenDienstplanID { get; internal set; }

        public int DienstplanID { get; private set; }

        public int ZulageID { get; private set; }

        public double Wert { get; set; }

        public int? CostUnitID { get; private set; }

        public string Bemerkung { get; set; }

        /// <summary>True until the row is saved.</summary>
        public bool IsNew
        {
            get { return ZulagenDienstplanID == 0; }
        }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                // Touch runs before the statements, so the LastModified and UserModified values
                // passed below are read after it.
                Touch();
                if (IsNew)
                {
                    // The batch inserts the row and then selects the highest key in the table,
                    // which becomes this row's ZulagenDienstplanID and ends IsNew.
                    ZulagenDienstplanID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO ZulagenDienstplan (DienstplanID, ZulageID, Wert, CostUnitID, Bemerkung, LastModified, UserModified, Percentage, SalaryLevelID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8); SELECT MAX(ZulagenDienstplanID) FROM ZulagenDienstplan",
                        DienstplanID, ZulageID, Wert, CostUnitID, Bemerkung, LastModified, UserModified.UserName, Percentage, SalaryLevelID));
                }
                else
                {
                    // Parameters are numbered by argument position, so @p7 is ZulagenDienstplanID
                    // and Percentage and SalaryLevelID are @p8 and @p9; moving an argument means
                    // renumbering the SQL.
                    Connection.ExecuteNonQuery("UPDATE ZulagenDienstplan SET DienstplanID = @p0, ZulageID = @p1, Wert = @p2, CostUnitID = @p3, Bemerkung = @p4, LastModified = @p5, UserModified = @p6, Percentage = @p8, SalaryLevelID = @p9 WHERE ZulagenDienstplanID = @p7",
                        DienstplanID, ZulageID, Wert, CostUnitID, Bemerkung, LastModified, UserModified.UserName, ZulagenDienstplanID, Percentage, SalaryLevelID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                // Only database exceptions become a false result with their message; any other
                // exception still propagates to the caller.
                error = ex.Message;
                return false;
            }
        }

        /// <summary>Saves the row; false when the database refuses.</summary>
        public bool Save()
        {
            // The error text is dropped; use the overload with the out parameter to show it.
            string error;
            return Save(out error);
        }

        /// <summary>Deletes the row; false when it was not stored.</summary>
        public bool Delete()
        {
            if (IsNew)
                return false;
            Connection.ExecuteNonQuery("DELETE FROM ZulagenDienstplan WHERE ZulagenDienstplanID = @p0", ZulagenDienstplanID);
            // Resetting the key makes IsNew true again, so a later Save inserts the row anew.
            ZulagenDienstplanID = 0;
            return true;
        }

        private ts_DataDienstplanEintrag m_entry;

        public ts_DataDienstplanEintrag DienstplanEintrag
        {
            // When no entry matches, null is not cached, so every read queries the database again.
            get { return m_entry ?? (m_entry = new ts_DataDienstplanEintrag_C(Connection, DienstplanID).FirstOrDefault()); }
            set
            {
                // Null only drops the entry read, so the next read loads it anew (ZulagenManager.SaveZulage).
                m_entry = value;
                if (value == null)
                    return;
                // Setting an entry moves the bonus to that entry's DienstplanID and marks the
                // entry as carrying a booked bonus.
                DienstplanID = value.DienstplanID;
                value.HasBookedBonus = true;
            }
        }

        /// <summary>The contract of the entry the bonus is booked on.</summary>
        public int ContractID
        {
            // Reads DienstplanEintrag, so it may load the entry; without an entry the result is 0.
            get { return DienstplanEintrag == null ? 0 : DienstplanEintrag.VertragsNr; }
        }

        /// <summary>The day of the entry the bonus is booked on.</summary>
        public DateTime Datum
        {
            // DateTime.MinValue is returned when no entry is found.
            get { return DienstplanEintrag == null ? DateTime.MinValue : DienstplanEintrag.Datum; }
        }

        public ts_DataZulagen Zulage
        {
            // Not cached: each read runs a query, so keep the result when it is used more than
            // once.
            get { return Connection.Load(ts_DataZulagen.SelectSql + " WHERE t.ZulageID = @p0", record => new ts_DataZulagen(Connection, record), ZulageID).FirstOrDefault(); }
            set { ZulageID = value.ZulageID; }
        }

        public ts_DataCostUnit CostUnit
        {
            // Looks the cost unit up by Value in the cached list; a null CostUnitID, or an id
            // missing from the cache, gives null.
            get { return CostUnitID == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).FirstOrDefault(c => c.Value == CostUnitID.Value); }
            set { CostUnitID = value == null ? (int?)null : value.Value; }
        }
    }
}
