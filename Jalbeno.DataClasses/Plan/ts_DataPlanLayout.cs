using System;
using System.Data;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>One row of the table PlanLayout: the layout text (Inhalt) of a plan column.</summary>
    public class ts_DataPlanLayout : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.LayoutID, t.ColumnID, t.Inhalt, t.LastModified, t.UserModified FROM PlanLayout t";

        internal ts_DataPlanLayout(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPlanLayout(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            LayoutID = Field<int>(record, 0);
            ColumnID = Field<int>(record, 1);
            Inhalt = Field<string>(record, 2);
        }

        public override int Value
        {
            get { return LayoutID; }
        }

        internal int LayoutID { get; private set; }

        public int ColumnID { get; set; }

        public string Inhalt { get; set; }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                Touch();
                if (LayoutID == 0)
                {
                    LayoutID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO PlanLayout (ColumnID, Inhalt, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3); SELECT MAX(LayoutID) FROM PlanLayout",
                        ColumnID, Inhalt, LastModified, UserModified.UserName));
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE PlanLayout SET ColumnID = @p0, Inhalt = @p1, LastModified = @p2, UserModified = @p3 WHERE LayoutID = @p4",
                        ColumnID, Inhalt, LastModified, UserModified.UserName, LayoutID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                error = ex.Message;
                return false;
            }
        }
    }
}
