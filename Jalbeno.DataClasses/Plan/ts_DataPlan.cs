using System;
using System.Data;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>One row of the table Plan: a table of a flex export profile (ts_DataPlanExport): which data class it exports, under which name.</summary>
    public class ts_DataPlan : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.PlanID, t.PlanExportID, t.Bezeichnung, t.Bemerkung, t.Von, t.Bis, t.OwnerId, t.LastModified, t.UserModified FROM Plan t";

        internal ts_DataPlan(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPlan(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PlanID = Field<int>(record, 0);
            PlanExportID = Field<int>(record, 1);
            Bezeichnung = Field<string>(record, 2);
            Bemerkung = Field<string>(record, 3);
            Von = Field<DateTime>(record, 4);
            Bis = Field<DateTime>(record, 5);
            OwnerId = Field<int>(record, 6);
        }

        public override int Value
        {
            get { return PlanID; }
        }

        public int PlanID { get; private set; }

        public int PlanExportID { get; set; }

        /// <summary>The name of the exported table.</summary>
        public string Bezeichnung { get; set; }

        /// <summary>The full name of the data class the plan exports.</summary>
        public string Bemerkung { get; set; }

        public DateTime Von { get; set; }

        public DateTime Bis { get; set; }

        public int OwnerId { get; set; }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                Touch();
                if (PlanID == 0)
                {
                    PlanID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO Plan (PlanExportID, Bezeichnung, Bemerkung, Von, Bis, OwnerId, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7); SELECT MAX(PlanID) FROM Plan",
                        PlanExportID, Bezeichnung, Bemerkung, Von, Bis, OwnerId, LastModified, UserModified.UserName));
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE Plan SET PlanExportID = @p0, Bezeichnung = @p1, Bemerkung = @p2, Von = @p3, Bis = @p4, OwnerId = @p5, LastModified = @p6, UserModified = @p7 WHERE PlanID = @p8",
                        PlanExportID, Bezeichnung, Bemerkung, Von, Bis, OwnerId, LastModified, UserModified.UserName, PlanID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>Deletes the plan with its columns and their layouts.</summary>
        public void Delete()
        {
            Connection.ExecuteNonQuery("DELETE FROM PlanLayout WHERE ColumnID IN (SELECT s.SpalteID FROM PlanSpalte s WHERE s.PlanID = @p0)", PlanID);
            Connection.ExecuteNonQuery("DELETE FROM PlanSpalte WHERE PlanID = @p0", PlanID);
            Connection.ExecuteNonQuery("DELETE FROM Plan WHERE PlanID = @p0", PlanID);
        }
    }
}
