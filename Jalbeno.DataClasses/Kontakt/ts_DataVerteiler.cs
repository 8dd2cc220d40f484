using System;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Kontakt
{
    /// <summary>One row of the table Verteiler: a distribution list, a named set of filter fields.</summary>
    public partial class ts_DataVerteiler : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.VerteilerID, t.Verteilername, t.SQLText, t.UserIDCreate, t.VorlagenID, t.LastModified, t.UserModified FROM Verteiler t";

        internal ts_DataVerteiler(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataVerteiler(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            VerteilerID = Field<int>(record, 0);
            Verteilername = Field<string>(record, 1);
            SQL = Field<string>(record, 2);
            UserIDCreate = Field<int>(record, 3);
            VorlagenID = Field<int>(record, 4);
        }

        public override int Value
        {
            get { return VerteilerID; }
        }

        public int VerteilerID { get; private set; }

        public string Verteilername { get; set; }

        /// <summary>The form the list belongs to.</summary>
        public string SQL { get; set; }

        /// <summary>The field of the list with the name (the same object for the same name); a new one (IsNew) when the list has none.</summary>
        public ts_DataVerteilerFeld getVerteilerFeld(string name)
        {
            ts_DataVerteilerFeld field = Fields.FirstOrDefault(f => f.FeldName == name);
            if (field == null)
            {
                field = new ts_DataVerteilerFeld(Connection) { VerteilerID = VerteilerID, FeldName = name };
                Fields.Add(field);
            }
            return field;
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
                    VerteilerID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO Verteiler (Verteilername, SQLText, UserIDCreate, VorlagenID, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5); SELECT MAX(VerteilerID) FROM Verteiler",
                        Verteilername, SQL, UserIDCreate = UserModified.UserID, VorlagenID, LastModified, UserModified.UserName));
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE Verteiler SET Verteilername = @p0, SQLText = @p1, VorlagenID = @p2, LastModified = @p3, UserModified = @p4 WHERE VerteilerID = @p5",
                        Verteilername, SQL, VorlagenID, LastModified, UserModified.UserName, VerteilerID);
                }
                return SaveFields(out error);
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
