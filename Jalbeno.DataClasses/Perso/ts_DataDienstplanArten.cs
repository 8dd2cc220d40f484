/*
 * Maps one department row. The record constructor reads the columns in the order of SelectSql,
 * Save writes the same fields back with an INSERT or an UPDATE depending on whether the key is
 * still 0, and Delete removes the row. The month closing is stored twice, as a yyyyMM number and
 * as its last day, and the MAYearMonth setter updates both. Cost center, group and work areas come
 * from the shared basic-data cache; release model, head of department and periods are queried on
 * the row's connection, and only Periods is kept after the first read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// One row of the table DienstplanArten: a department of the duty roster, with its default cost center,
    /// the day up to which its months are closed and the month up to which its time accounts are closed.
    /// </summary>
    public partial class ts_DataDienstplanArten : ts_DataClass
    {
        /// <summary>
        /// The column order here sets the indexes the record constructor reads with Field. A new
        /// column has to be added here, in the record constructor and in both statements of Save.
        /// </summary>
        internal const string SelectSql = "SELECT t.DienstplanArtenId, t.Name, t.ShortName, t.DPGruppenID, t.GruppeID, t.MAJahrMonat, t.DefaultCostCenterId, t.MonthClosedUntil, t.SeperateShiftNotes, t.StartMiddayShift, t.StartEveningShift, t.NightShiftBegin, t.MorningShiftBegin, t.PrintPermission, t.DutyRosterReleaseModelId, t.HeadOfDepartmentPersNr, t.GroupGuestPerformingStages, t.SumColVisible, t.LastModified, t.UserModified FROM DienstplanArten t";

        internal ts_DataDienstplanArten(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataDienstplanArten(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DienstplanArtenID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            ShortName = Field<string>(record, 2);
            DPGruppenID = Field<int>(record, 3);
            GruppeID = Field<int?>(record, 4);
            // 0 means no month is closed; MAYearMonth turns this into January 1900.
            MAJahrMonat = Field<int>(record, 5);
            // Only the key is kept here; DefaultCostCenter resolves it through the cache on every
            // read.
            m_defaultCostCenterId = Field<int?>(record, 6);
            MonatsabschlussDatum = Field<DateTime?>(record, 7);
            SeperateShiftNotes = Field<bool>(record, 8);
            StartMiddayShift = Field<DateTime?>(record, 9);
            StartEveningShift = Field<DateTime?>(record, 10);
            NightShiftBegin = Field<DateTime?>(record, 11);
            MorningShiftBegin = Field<DateTime?>(record, 12);
            PrintPermission = Field<DienstplanArtenPermission>(record, 13);
            DutyRosterReleaseModelId = Field<int?>(record, 14);
            HeadOfDepartmentPersNr = Field<int?>(record, 15);
            GroupGuestPerformingStages = Field<bool>(record, 16);
            SumColVisible = Field<eSum>(record, 17);
        }

        public override int Value
        {
            get { return DienstplanArtenID; }
        }

        public int DienstplanArtenID { get; internal set; }

        public string Name { get; internal set; }

        public string ShortName { get; internal set; }

        public int DPGruppenID { get; internal set; }

        /// <summary>The module group of the department.</summary>
        public int? GruppeID { get; internal set; }

        /// <summary>The last month closed as year * 100 + month; 0 when none is.</summary>
        private int MAJahrMonat { get; set; }

        /// <summary>
        /// Null when the department names no default cost center, and DefaultCostCenter then
        /// returns null.
        /// </summary>
        private int? m_defaultCostCenterId;

        /// <summary>The last day of the closed months.</summary>
        public DateTime? MonatsabschlussDatum { get; internal set; }

        public bool SeperateShiftNotes { get; internal set; }

        public DateTime? StartMiddayShift { get; internal set; }

        public DateTime? StartEveningShift { get; internal set; }

        public DateTime? NightShiftBegin { get; internal set; }

        public DateTime? MorningShiftBegin { get; internal set; }

        public DienstplanArtenPermission PrintPermission { get; internal set; }

        public int? DutyRosterReleaseModelId { get; internal set; }

        public int? HeadOfDepartmentPersNr { get; internal set; }

        public bool GroupGuestPerformingStages { get; set; }

        public eSum SumColVisible { get; set; }

        /// <summary>True until the row is saved.</summary>
        public bool IsNew
        {
            // The database assigns the key on insert, so 0 marks a row that is not yet stored.
            // Save relies on this to choose between INSERT and UPDATE.
            get { return DienstplanArtenID == 0; }
        }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                // Called before either statement and before LastModified and UserModified are read
                // as parameters.
                Touch();
                if (IsNew)
                {
                    // The new key is read back in the same batch as the largest DienstplanArtenId
                    // in the table. The argument order must match @p0 to @p18.
                    DienstplanArtenID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO DienstplanArten (Name, ShortName, DPGruppenID, GruppeID, MAJahrMonat, DefaultCostCenterId, MonthClosedUntil, SeperateShiftNotes, StartMiddayShift, StartEveningShift, NightShiftBegin, MorningShiftBegin, PrintPermission, DutyRosterReleaseModelId, HeadOfDepartmentPersNr, GroupGuestPerformingStages, SumColVisible, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18); SELECT MAX(DienstplanArtenId) FROM DienstplanArten",
                        Name, ShortName, DPGruppenID, GruppeID, MAJahrMonat, m_defaultCostCenterId, MonatsabschlussDatum, SeperateShiftNotes, StartMiddayShift, StartEveningShift, NightShiftBegin, MorningShiftBegin, PrintPermission, DutyRosterReleaseModelId, HeadOfDepartmentPersNr, GroupGuestPerformingStages, SumColVisible, LastModified, UserModified.UserName));
                }
                else
                {
                    // Same column order as the insert, with the key added as the last parameter,
                    // @p19.
                    Connection.ExecuteNonQuery("UPDATE DienstplanArten SET Name = @p0, ShortName = @p1, DPGruppenID = @p2, GruppeID = @p3, MAJahrMonat = @p4, DefaultCostCenterId = @p5, MonthClosedUntil = @p6, SeperateShiftNotes = @p7, StartMiddayShift = @p8, StartEveningShift = @p9, NightShiftBegin = @p10, MorningShiftBegin = @p11, PrintPermission = @p12, DutyRosterReleaseModelId = @p13, HeadOfDepartmentPersNr = @p14, GroupGuestPerformingStages = @p15, SumColVisible = @p16, LastModified = @p17, UserModified = @p18 WHERE DienstplanArtenId = @p19",
                        Name, ShortName, DPGruppenID, GruppeID, MAJahrMonat, m_defaultCostCenterId, MonatsabschlussDatum, SeperateShiftNotes, StartMiddayShift, StartEveningShift, NightShiftBegin, MorningShiftBegin, PrintPermission, DutyRosterReleaseModelId, HeadOfDepartmentPersNr, GroupGuestPerformingStages, SumColVisible, LastModified, UserModified.UserName, DienstplanArtenID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                // Only database errors become a false result; any other exception reaches the
                // caller.
                error = ex.Message;
                return false;
            }
        }

        public void Delete()
        {
            Connection.ExecuteNonQuery("DELETE FROM DienstplanArten WHERE DienstplanArtenId = @p0", DienstplanArtenID);
        }

        /// <summary>The last month closed (the month closing); January 1900 when none is (no start month).</summary>
        public YearMonth MAYearMonth
        {
            // A stored value is split by / 100 and % 100, so 202403 gives year 2024 and month 3.
            get { return MAJahrMonat == 0 ? new YearMonth(1900, 1) : new YearMonth(MAJahrMonat / 100, MAJahrMonat % 100); }
            set
            {
                MAJahrMonat = value.Year * 100 + value.Month;
                // Year 0 clears the closing date, so MonthClosedUntil falls back to
                // DateTime.MinValue; any other year stores the last day of that month.
                MonatsabschlussDatum = value.Year == 0 ? (DateTime?)null : value.LastDay;
            }
        }

        /// <summary>The last day that is closed (DateTime.MinValue when none is).</summary>
        public DateTime MonthClosedUntil
        {
            get { return MonatsabschlussDatum ?? DateTime.MinValue; }
        }

        /// <summary>The cost center of the department's contracts that name none.</summary>
        public ts_DataCostCenter DefaultCostCenter
        {
            // Searched in the cached cost center list on every read. A key with no matching entry
            // also gives null.
            get { return m_defaultCostCenterId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).FirstOrDefault(c => c.CostCenterId == m_defaultCostCenterId); }
        }

        public ts_DataGroup Gruppe
        {
            // Searched in the cached group list on every read; it is null when no group is set or
            // none matches.
            get { return GruppeID == null ? null : ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group).FirstOrDefault(g => g.Value == GruppeID.Value); }
        }

        /// <summary>The work areas of the department, in their order.</summary>
        public IList<ts_DataArbeitsbereich> Arbeitsbereiche
        {
            // Filters the cached work areas on every read and returns a new list, so adding or
            // removing items leaves the cache unchanged.
            get { return ts_evt.BasicCache.GetData_C<ts_DataArbeitsbereich_C>(ts_BasicData.Arbeitsbereich).Where(a => a.DienstplanArtenID == DienstplanArtenID).OrderBy(a => a.Sort).ToList(); }
        }

        public DutyRosterRelease.ts_DataDutyRosterReleaseModel DutyRosterReleaseModel
        {
            // Runs a query on every read. It is null when no model is set or the key matches no
            // row.
            get { return DutyRosterReleaseModelId == null ? null : new ts_DataDutyRosterReleaseModel_C(Connection, DutyRosterReleaseModelId.Value).FirstOrDefault(); }
        }

        public ts_DataPersonal HeadOfDepartment
        {
            // Runs a query on every read. It is null when no head is set or no personnel row
            // matches.
            get { return HeadOfDepartmentPersNr == null ? null : new ts_DataPersonal_C(Connection, HeadOfDepartmentPersNr.Value).FirstOrDefault(); }
        }

        /// <summary>The year closing periods of the department.</summary>
        public IList<ts_DataJahresabschluss> Periods
        {
            // Loaded on the first read and kept after that. Setting it to null makes the next read
            // query again.
            get { return m_periods ?? (m_periods = new ts_DataJahresabschluss_C(Connection, this).ToList()); }
            set { m_periods = value; }
        }

        private IList<ts_DataJahresabschluss> m_periods;

        public override string ToString()
        {
            return Name;
        }
    }
}
