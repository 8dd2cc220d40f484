/*
 * Wraps one Tour row, with its status and owner group resolved from lists that the caller loads
 * once and passes to every row. Only the status can change, and Save writes it back together with
 * the modification stamp.
 */
using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Tours
{
    /// <summary>One row of the table Tour: a tour of an owner group from StartDate to EndDate, in a status of the validation.</summary>
    public partial class ts_DataTour : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.TourID, t.Title, t.StartDate, t.EndDate, t.TourStatusID, t.GruppeID, t.LastModified, t.UserModified FROM Tour t";

        internal ts_DataTour(TsDBA connection, IDataRecord record, ts_DataTourStatus_C status, ts_DataGroup_C groups) : base(connection, record)
        {
            TourID = Field<int>(record, 0);
            Title = Field<string>(record, 1);
            StartDate = Field<DateTime>(record, 2);
            EndDate = Field<DateTime>(record, 3);
            // Both lookups match by id and give null when no status or group in the lists has that
            // id.
            Status = status.FirstOrDefault(s => s.TourStatusID == Field<int>(record, 4));
            Gruppe = groups.FirstOrDefault(g => g.GruppeID == Field<int>(record, 5));
        }

        public override int Value
        {
            get { return TourID; }
        }

        public int TourID { get; private set; }

        public string Title { get; private set; }

        public DateTime StartDate { get; private set; }

        public DateTime EndDate { get; private set; }

        /// <summary>
        /// Save reads TourStatusID from this, so it must be set before saving.
        /// </summary>
        public ts_DataTourStatus Status { get; set; }

        /// <summary>The owner group.</summary>
        public ts_DataGroup Gruppe { get; private set; }

        /// <summary>Writes the status of the tour.</summary>
        public void Save()
        {
            // Touch runs first, so the LastModified and UserModified sent below are the values it
            // leaves; title, dates and group are not written.
            Touch();
            Connection.ExecuteNonQuery("UPDATE Tour SET TourStatusID = @p0, LastModified = @p1, UserModified = @p2 WHERE TourID = @p3",
                Status.TourStatusID, LastModified, UserModified.UserName, TourID);
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
