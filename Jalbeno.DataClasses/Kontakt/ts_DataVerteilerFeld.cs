/*
 * Maps one VerteilerFeld row to an object and writes it back. The record constructor reads the
 * columns by position in SelectSql's order. Save inserts while the key is still 0 and updates
 * otherwise, and Delete removes the row by its key. The key is set only by loading or by the
 * insert in Save, which is why IsNew can rest on it.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Kontakt
{
    /// <summary>One row of the table VerteilerFeld: a named field of a distribution list (ts_DataVerteiler) holding the value of a filter control.</summary>
    public class ts_DataVerteilerFeld : ts_DataClass
    {
        /// <summary>
        /// Column positions here are the indexes the record constructor reads, so a column that is
        /// added or moved must be matched there. ts_DataVerteilerFeld_C appends its WHERE and ORDER
        /// BY to this text.
        /// </summary>
        internal const string SelectSql = "SELECT t.VerteilerFeldID, t.VerteilerID, t.FeldName, t.ControlContainerName, t.ObjectName, t.TextBoxValue, t.CheckBoxValue, t.DateTimeValue, t.GridTextValue2, t.GridTextValue3, t.intValue1, t.intValue2, t.LastModified, t.UserModified FROM VerteilerFeld t";

        internal ts_DataVerteilerFeld(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataVerteilerFeld(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            VerteilerFeldID = Field<int>(record, 0);
            VerteilerID = Field<int>(record, 1);
            FeldName = Field<string>(record, 2);
            ControlContainerName = Field<string>(record, 3);
            ObjectName = Field<string>(record, 4);
            TextBoxValue = Field<string>(record, 5);
            CheckBoxValue = Field<bool>(record, 6);
            DateTimeValue = Field<DateTime>(record, 7);
            GridTextValue2 = Field<string>(record, 8);
            GridTextValue3 = Field<string>(record, 9);
            intValue1 = Field<int>(record, 10);
            intValue2 = Field<int>(record, 11);
        }

        public override int Value
        {
            get { return VerteilerFeldID; }
        }

        internal int VerteilerFeldID { get; private set; }

        internal int VerteilerID { get; set; }

        internal string FeldName { get; set; }

        public string ControlContainerName { get; set; }

        public string ObjectName { get; set; }

        public string TextBoxValue { get; set; }

        public bool CheckBoxValue { get; set; }

        public DateTime DateTimeValue { get; set; }

        public string GridTextValue2 { get; set; }

        public string GridTextValue3 { get; set; }

        public int intValue1 { get; set; }

        public int intValue2 { get; set; }

        /// <summary>Not yet saved.</summary>
        public bool IsNew
        {
            get { return VerteilerFeldID == 0; }
        }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                // Touch runs before either branch, so anything it changes on this object is
                // already in the values the statement sends.
                Touch();
                if (VerteilerFeldID == 0)
                {
                    // The insert and the key read-back run as one scalar command, and the new key
                    // is taken as the largest VerteilerFeldID in the table after the insert. A
                    // DateTimeValue of DateTime.MinValue is sent as null, so an unset date is
                    // stored as a database null and not as that date; the update below does the
                    // same.
                    VerteilerFeldID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO VerteilerFeld (VerteilerID, FeldName, ControlContainerName, ObjectName, TextBoxValue, CheckBoxValue, DateTimeValue, GridTextValue2, GridTextValue3, intValue1, intValue2, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12); SELECT MAX(VerteilerFeldID) FROM VerteilerFeld",
                        VerteilerID, FeldName, ControlContainerName, ObjectName, TextBoxValue, CheckBoxValue, DateTimeValue == DateTime.MinValue ? (object)null : DateTimeValue, GridTextValue2, GridTextValue3, intValue1, intValue2, LastModified, UserModified.UserName));
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE VerteilerFeld SET VerteilerID = @p0, FeldName = @p1, ControlContainerName = @p2, ObjectName = @p3, TextBoxValue = @p4, CheckBoxValue = @p5, DateTimeValue = @p6, GridTextValue2 = @p7, GridTextValue3 = @p8, intValue1 = @p9, intValue2 = @p10, LastModified = @p11, UserModified = @p12 WHERE VerteilerFeldID = @p13",
                        VerteilerID, FeldName, ControlContainerName, ObjectName, TextBoxValue, CheckBoxValue, DateTimeValue == DateTime.MinValue ? (object)null : DateTimeValue, GridTextValue2, GridTextValue3, intValue1, intValue2, LastModified, UserModified.UserName, VerteilerFeldID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                // Only a DbException is turned into false and its message. Any other exception,
                // such as one from Convert.ToInt32 or from reading UserName on a null
                // UserModified, passes out of both Save overloads unchanged.
                error = ex.Message;
                return false;
            }
        }

        public void Delete()
        {
            // The object keeps its key after the delete, so IsNew stays false.
            Connection.ExecuteNonQuery("DELETE FROM VerteilerFeld WHERE VerteilerFeldID = @p0", VerteilerFeldID);
        }

        /// <summary>Saves the row; throws when the database refuses.</summary>
        public void Save()
        {
            string error;
            if (!Save(out error))
            {
                // Wraps the database message so that a caller who doesn't check a return value
                // still stops on a refused statement.
                throw new InvalidOperationException(error);
            }
        }
    }
}
