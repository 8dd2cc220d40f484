/*
 * Maps one release workflow row, a step from one status to another that one user group may take,
 * and writes it back. Statuses, copy target and mailing list are stored as IDs. The object
 * properties look them up on each read, the statuses and entry kinds in the basic data cache and
 * the mailing list in a newly built list, and their setters only copy the IDs. The explicit
 * IDataClass members fit Delete and change tracking to that interface.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Kontakt;

namespace Jalbeno.DataClasses.Perso.DutyRosterRelease
{
    /// <summary>One row of the table DutyRosterReleaseWorkflow: a step of a release model that the members of a user group may take.</summary>
    public partial class ts_DataDutyRosterReleaseWorkflow : ts_DataClass, IDutyRosterReleaseWorkflow
    {
        internal const string SelectSql = "SELECT t.WorkflowID, t.ModelID, t.GruppeID, t.FromStatusID, t.ToStatusID, t.NotifyHeadOfDepartment, t.CopyDutyRosterTargetId, t.MailingListId, t.LastModified, t.UserModified FROM DutyRosterReleaseWorkflow t";

        internal ts_DataDutyRosterReleaseWorkflow(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataDutyRosterReleaseWorkflow(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            WorkflowID = Field<int>(record, 0);
            ModelID = Field<int>(record, 1);
            GruppeID = Field<int>(record, 2);
            FromStatusID = Field<int>(record, 3);
            ToStatusID = Field<int>(record, 4);
            NotifyHeadOfDepartment = Field<bool>(record, 5);
            // The copy target and mailing list columns are read as int?, so null means none.
            CopyDutyRosterTargetId = Field<int?>(record, 6);
            MailingListId = Field<int?>(record, 7);
        }

        public override int Value
        {
            get { return WorkflowID; }
        }

        public int WorkflowID { get; internal set; }

        public int ModelID { get; set; }

        /// <summary>The user group allowed to take the step.</summary>
        public int GruppeID { get; set; }

        public int FromStatusID { get; private set; }

        public int ToStatusID { get; private set; }

        public bool NotifyHeadOfDepartment { get; set; }

        public int? CopyDutyRosterTargetId { get; private set; }

        public int? MailingListId { get; private set; }

        /// <summary>True until the row is saved.</summary>
        public bool IsNew
        {
            get { return WorkflowID == 0; }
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
                    // Null IDs for the copy target or the mailing list are sent as they are. The
                    // new key is read back as the largest WorkflowID after the insert.
                    WorkflowID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO DutyRosterReleaseWorkflow (ModelID, GruppeID, FromStatusID, ToStatusID, NotifyHeadOfDepartment, CopyDutyRosterTargetId, MailingListId, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8); SELECT MAX(WorkflowID) FROM DutyRosterReleaseWorkflow",
                        ModelID, GruppeID, FromStatusID, ToStatusID, NotifyHeadOfDepartment, CopyDutyRosterTargetId, MailingListId, LastModified, UserModified.UserName));
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE DutyRosterReleaseWorkflow SET ModelID = @p0, GruppeID = @p1, FromStatusID = @p2, ToStatusID = @p3, NotifyHeadOfDepartment = @p4, CopyDutyRosterTargetId = @p5, MailingListId = @p6, LastModified = @p7, UserModified = @p8 WHERE WorkflowID = @p9",
                        ModelID, GruppeID, FromStatusID, ToStatusID, NotifyHeadOfDepartment, CopyDutyRosterTargetId, MailingListId, LastModified, UserModified.UserName, WorkflowID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                // Only database exceptions become false; others reach the caller.
                error = ex.Message;
                return false;
            }
        }

        public void Delete()
        {
            Connection.ExecuteNonQuery("DELETE FROM DutyRosterReleaseWorkflow WHERE WorkflowID = @p0", WorkflowID);
        }

        public ts_DataDutyRosterPeriodStatus FromStatus
        {
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataDutyRosterPeriodStatus>(ts_BasicData.DutyRosterPeriodStatus, FromStatusID); }
            // FromStatus and ToStatus keep only the StatusID, and setting a null status throws.
            set { FromStatusID = value.StatusID; }
        }

        public ts_DataDutyRosterPeriodStatus ToStatus
        {
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataDutyRosterPeriodStatus>(ts_BasicData.DutyRosterPeriodStatus, ToStatusID); }
            set { ToStatusID = value.StatusID; }
        }

        public ts_DataDienstplanEintragArt CopyDutyRosterTarget
        {
            // A null ID gives null without a cache lookup, and the setter accepts null and clears
            // the ID.
            get { return CopyDutyRosterTargetId == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanEintragArt>(ts_BasicData.DienstplanEintragArt, CopyDutyRosterTargetId.Value); }
            set { CopyDutyRosterTargetId = value == null ? (int?)null : value.DienstplanEintragArtId; }
        }

        public ts_DataVerteiler MailingList
        {
            // Builds a new ts_DataVerteiler_C on every read and searches it for the ID, so each
            // read costs a new collection. The result is null when no list has that ID.
            get { return MailingListId == null ? null : new ts_DataVerteiler_C(Connection).FirstOrDefault(v => v.VerteilerID == MailingListId.Value); }
            set { MailingListId = value == null ? (int?)null : value.VerteilerID; }
        }

        public bool IsDirty
        {
            // True only for an unsaved row. Property changes on a loaded row are not tracked, so
            // this is false for every loaded row.
            get { return IsNew; }
        }

        bool IDataClass.Delete()
        {
            // Always reports success; a database error from the delete is thrown, not returned as
            // false.
            Delete();
            return true;
        }

        public void RejectChanges()
        {
        }
    }
}
