using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table DienstplanEintragArt: a kind of duty roster entries (the work plan, the wish plan, planned or copied rosters).</summary>
    public partial class ts_DataDienstplanEintragArt : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.DienstplanEintragArtId, t.Name, t.IsArbeitsplan, t.LastModified, t.UserModified FROM DienstplanEintragArt t";

        internal ts_DataDienstplanEintragArt(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataDienstplanEintragArt(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DienstplanEintragArtId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            IsArbeitsplan = Field<bool>(record, 2);
        }

        public override int Value
        {
            get { return DienstplanEintragArtId; }
        }

        public int DienstplanEintragArtId { get; internal set; }

        /// <summary>The key of the work plan.</summary>
        public enum eArbeitsplan
        {
            arbeitsplan = 0
        }

        public string Name { get; set; }

        /// <summary>Whether the entries of the kind are the work plan (the duties the staff works).</summary>
        public bool IsArbeitsplan { get; set; }

        /// <summary>True until the row is saved.</summary>
        public bool IsNew
        {
            get { return DienstplanEintragArtId == 0; }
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
                    Connection.ExecuteNonQuery("INSERT INTO DienstplanEintragArt (DienstplanEintragArtId, Name, IsArbeitsplan, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4)",
                        DienstplanEintragArtId, Name, IsArbeitsplan, LastModified, UserModified.UserName);
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE DienstplanEintragArt SET Name = @p0, IsArbeitsplan = @p1, LastModified = @p2, UserModified = @p3 WHERE DienstplanEintragArtId = @p4",
                        Name, IsArbeitsplan, LastModified, UserModified.UserName, DienstplanEintragArtId);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                error = ex.Message;
                return false;
            }
        }

        public void Delete()
        {
            Connection.ExecuteNonQuery("DELETE FROM DienstplanEintragArt WHERE DienstplanEintragArtId = @p0", DienstplanEintragArtId);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
