using System;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Kontakt
{
    /// <summary>One row of the table Verteiler: a distribution list, a named set of filter fields.</summary>
    public class ts_DataVerteiler : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.VerteilerID, t.Verteilername, t.SQLText, t.LastModified, t.UserModified FROM Verteiler t";

        internal ts_DataVerteiler(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataVerteiler(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            VerteilerID = Field<int>(record, 0);
            Verteilername = Field<string>(record, 1);
            SQL = Field<string>(record, 2);
        }

        public override int Value
        {
            get { return VerteilerID; }
        }

        public int VerteilerID { get; private set; }

        public string Verteilername { get; set; }

        /// <summary>The form the list belongs to.</summary>
        public string SQL { get; set; }

        /// <summary>The field of the list with the name; a new one (IsNew) when the list has none.</summary>
        public ts_DataVerteilerFeld getVerteilerFeld(string name)
        {
            return Connection.Load(ts_DataVerteilerFeld.SelectSql + " WHERE t.VerteilerID = @p0 AND t.FeldName = @p1", record => new ts_DataVerteilerFeld(Connection, record), VerteilerID, name).FirstOrDefault()
                   ?? new ts_DataVerteilerFeld(Connection) { VerteilerID = VerteilerID, FeldName = name };
        }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                Touch();
                if (VerteilerID == 0)
                {
                    VerteilerID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO Verteiler (Verteilername, SQLText, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3); SELECT MAX(VerteilerID) FROM Verteiler",
                        Verteilername, SQL, LastModified, UserModified.UserName));
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE Verteiler SET Verteilername = @p0, SQLText = @p1, LastModified = @p2, UserModified = @p3 WHERE VerteilerID = @p4",
                        Verteilername, SQL, LastModified, UserModified.UserName, VerteilerID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>Deletes the list with its fields.</summary>
        public void Delete()
        {
            Connection.ExecuteNonQuery("DELETE FROM VerteilerFeld WHERE VerteilerID = @p0", VerteilerID);
            Connection.ExecuteNonQuery("DELETE FROM Verteiler WHERE VerteilerID = @p0", VerteilerID);
        }

        /// <summary>Saves the row; throws when the database refuses.</summary>
        public void Save()
        {
            string error;
            if (!Save(out error))
            {
                throw new InvalidOperationException(error);
            }
        }
    }
}
