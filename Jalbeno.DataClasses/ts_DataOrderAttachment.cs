/*
 * Holds one order attachment row and writes every change straight to the database, so the change
 * tracking that IDataClass asks for reduces to fixed answers. Save inserts while the key is 0 and
 * updates after that, and Delete removes the row by its key.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses
{
    /// <summary>One row of the table OrderAttachment: an attachment (by its key in the attachment store) of an order, with a note and a position.</summary>
    public class ts_DataOrderAttachment : ts_DataClass, IDataClass
    {
        internal const string SelectSql = "SELECT t.OrderAttachmentId, t.OrderId, t.AttachmentId, t.Note, t.Sort, t.LastModified, t.UserModified FROM OrderAttachment t";

        /// <summary>
        /// Leaves the key at 0, so IsNew is true until the first Save.
        /// </summary>
        internal ts_DataOrderAttachment(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataOrderAttachment(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            OrderAttachmentId = Field<int>(record, 0);
            OrderId = Field<int>(record, 1);
            AttachmentId = Field<int>(record, 2);
            Note = Field<string>(record, 3);
            Sort = Field<int>(record, 4);
        }

        public override int Value
        {
            get { return OrderAttachmentId; }
        }

        public int OrderAttachmentId { get; private set; }

        public int OrderId { get; set; }

        public int AttachmentId { get; set; }

        public string Note { get; set; }

        public int Sort { get; set; }

        public bool IsNew
        {
            // True until Save inserts the row and sets the key from the database.
            get { return OrderAttachmentId == 0; }
        }

        /// <summary>Changes are written by Save at once, so the row is never dirty.</summary>
        public bool IsDirty
        {
            get { return false; }
        }

        public bool Save(out string message)
        {
            message = string.Empty;
            // Errors are not caught, so a failure throws instead of returning false, and the
            // message stays empty.
            Save();
            return true;
        }

        public bool Delete()
        {
            // Deletes by key only, and returns true whenever no exception is thrown.
            Connection.ExecuteNonQuery("DELETE FROM OrderAttachment WHERE OrderAttachmentId = @p0", OrderAttachmentId);
            return true;
        }

        /// <summary>
        /// There is nothing to undo, since IsDirty is always false.
        /// </summary>
        public void RejectChanges()
        {
        }

        /// <summary>Inserts a new row or updates the existing one.</summary>
        public void Save()
        {
            Touch();
            // Key 0 means the row is not stored yet; the new key is read back with
            // MAX(OrderAttachmentId) in the same command.
            if (OrderAttachmentId == 0)
            {
                OrderAttachmentId = Convert.ToInt32(Connection.ExecuteScalar(
                    "INSERT INTO OrderAttachment (OrderId, AttachmentId, Note, Sort, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5); SELECT MAX(OrderAttachmentId) FROM OrderAttachment",
                    OrderId, AttachmentId, Note, Sort, LastModified, UserModified.UserName));
            }
            else
            {
                // Rewrites every column, including OrderId, so moving the attachment to another
                // order or changing Sort takes effect here.
                Connection.ExecuteNonQuery("UPDATE OrderAttachment SET OrderId = @p0, AttachmentId = @p1, Note = @p2, Sort = @p3, LastModified = @p4, UserModified = @p5 WHERE OrderAttachmentId = @p6",
                    OrderId, AttachmentId, Note, Sort, LastModified, UserModified.UserName, OrderAttachmentId);
            }
        }
    }
}
