/*
 * Maps one PlanSpalte row to an object and writes it back. The record constructor reads the
 * columns of SelectSql by position. Save inserts when SpalteID is 0 and updates otherwise. Delete
 * removes the column's PlanLayout rows before the column row itself.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>One row of the table PlanSpalte: a column of a plan (ts_DataPlan).</summary>
    public class ts_DataPlanSpalte : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.SpalteID, t.PlanID, t.Ueberschrift, t.LastModified, t.UserModified FROM PlanSpalte t";

        internal ts_DataPlanSpalte(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPlanSpalte(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // The indexes follow the order of the columns in SelectSql, so changing that SELECT
            // list means changing these reads.
            SpalteID = Field<int>(record, 0);
            PlanID = Field<int>(record, 1);
            Ueberschrift = Field<string>(record, 2);
        }

        public override int Value
        {
            get { return SpalteID; }
        }

        public int SpalteID { get; private set; }

        public int PlanID { get; set; }

        /// <summary>The column: the property path it exports.</summary>
        public string Ueberschrift { get; set; }

        /// <summary>The layouts of the column, in their order.</summary>
        public System.Collections.Generic.List<ts_DataPlanLayout> Layout
        {
            // Each get runs a new query and builds new objects, so edits to the returned layouts
            // persist only through their own Save.
            get { return Connection.Load(ts_DataPlanLayout.SelectSql + " WHERE t.ColumnID = @p0 ORDER BY t.LayoutID", record => new ts_DataPlanLayout(Connection, record), SpalteID); }
        }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                Touch();
                // A SpalteID of 0 marks a column not yet stored. After the insert, the new key is
                // read back as the table's highest SpalteID.
                if (SpalteID == 0)
                {
                    SpalteID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO PlanSpalte (PlanID, Ueberschrift, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3); SELECT MAX(SpalteID) FROM PlanSpalte",
                        PlanID, Ueberschrift, LastModified, UserModified.UserName));
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE PlanSpalte SET PlanID = @p0, Ueberschrift = @p1, LastModified = @p2, UserModified = @p3 WHERE SpalteID = @p4",
                        PlanID, Ueberschrift, LastModified, UserModified.UserName, SpalteID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>Deletes the column with its layout.</summary>
        public void Delete()
        {
            // Layouts are deleted first, so no PlanLayout row is left pointing at a removed
            // column.
            Connection.ExecuteNonQuery("DELETE FROM PlanLayout WHERE ColumnID = @p0", SpalteID);
            Connection.ExecuteNonQuery("DELETE FROM PlanSpalte WHERE SpalteID = @p0", SpalteID);
        }
    }
}
