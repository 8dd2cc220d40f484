using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Qualification: a qualification (a voice, an instrument) of a category.</summary>
    public class ts_DataQualification : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.QualificationId, t.Name, t.QualificationCategoryId, t.LastModified, t.UserModified FROM Qualification t";

        private ts_DataQualificationCategory m_category;

        internal ts_DataQualification(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            QualificationId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            QualificationCategoryId = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return QualificationId; }
        }

        public int QualificationId { get; private set; }

        public string Name { get; private set; }

        public int QualificationCategoryId { get; private set; }

        public ts_DataQualificationCategory QualificationCategory
        {
            get
            {
                return m_category ?? (m_category = Connection.Load(ts_DataQualificationCategory.SelectSql + " WHERE t.QualificationCategoryId = @p0",
                    record => new ts_DataQualificationCategory(Connection, record), QualificationCategoryId).FirstOrDefault());
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
