/*
 * Loads, saves and deletes one QualificationRole row, which ties a role to an optional
 * qualification. The Qualification property looks the id up in the basic-data cache, not the
 * database, and setting it only changes QualificationId. Save picks INSERT or UPDATE by
 * QualificationRoleId, where 0 means not yet stored. Delete sets the id back to 0, so a later Save
 * inserts the row again.
 */
using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table QualificationRole: a qualification a role of a production asks for.</summary>
    public class ts_DataQualification_Role : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.QualificationRoleId, t.RoleId, t.QualificationId, t.LastModified, t.UserModified FROM QualificationRole t";

        /// <summary>
        /// Creates a row that is not yet stored: QualificationRoleId stays 0 until Save inserts it.
        /// </summary>
        internal ts_DataQualification_Role(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataQualification_Role(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            QualificationRoleId = Field<int>(record, 0);
            RoleId = Field<int>(record, 1);
            QualificationId = Field<int?>(record, 2);
        }

        public override int Value
        {
            get { return QualificationRoleId; }
        }

        public int QualificationRoleId { get; private set; }

        public int RoleId { get; set; }

        public int? QualificationId { get; private set; }

        public ts_DataQualification Qualification
        {
            // A null QualificationId gives null, and so does an id missing from the cached
            // qualifications.
            get { return QualificationId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataQualification_C>(ts_BasicData.Qualifications).FirstOrDefault(q => q.QualificationId == QualificationId.Value); }
            set { QualificationId = value == null ? (int?)null : value.QualificationId; }
        }

        public override bool Save(out string message)
        {
            message = null;
            // Save has no failing path, so message stays null and the result is always true.
            return Save();
        }

        public bool Save()
        {
            Touch();
            // An id of 0 means the row is inserted and its new id is read back in the same batch.
            // Any other id updates the existing row.
            if (QualificationRoleId == 0)
                QualificationRoleId = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO QualificationRole (RoleId, QualificationId, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3); SELECT MAX(QualificationRoleId) FROM QualificationRole",
                    RoleId, QualificationId, LastModified, UserModified.UserName));
            else
                Connection.ExecuteNonQuery("UPDATE QualificationRole SET RoleId = @p0, QualificationId = @p1, LastModified = @p2, UserModified = @p3 WHERE QualificationRoleId = @p4",
                    RoleId, QualificationId, LastModified, UserModified.UserName, QualificationRoleId);
            return true;
        }

        public override bool Delete()
        {
            // A row that was never stored has nothing to delete, so the result is false.
            if (QualificationRoleId == 0)
                return false;
            Connection.ExecuteNonQuery("DELETE FROM QualificationRole WHERE QualificationRoleId = @p0", QualificationRoleId);
            // Setting the id to 0 marks the object as not stored, so a Save after Delete inserts a
            // new row.
            QualificationRoleId = 0;
            return true;
        }
    }
}
