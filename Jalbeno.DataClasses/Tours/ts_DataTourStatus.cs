using System.Data;

namespace Jalbeno.DataClasses.Tours
{
    /// <summary>One row of the table TourStatus: a step of the validation of tours, in the order of Sort.</summary>
    public class ts_DataTourStatus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.TourStatusID, t.Name, t.Sort, t.LastModified, t.UserModified FROM TourStatus t";

        internal ts_DataTourStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            TourStatusID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Sort = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return TourStatusID; }
        }

        public int TourStatusID { get; private set; }

        public string Name { get; private set; }

        public int Sort { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
