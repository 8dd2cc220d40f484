using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table QualificationCategory: a kind of qualifications (voices, instruments) and the modules it belongs to.</summary>
    public class ts_DataQualificationCategory : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.QualificationCategoryId, t.Name, t.Module, t.LastModified, t.UserModified FROM QualificationCategory t";

        internal ts_DataQualificationCategory(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            QualificationCategoryId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Module = Field<ts_Module>(record, 2);
        }

        public override int Value
        {
            get { return QualificationCategoryId; }
        }

        public int QualificationCategoryId { get; private set; }

        public string Name { get; private set; }

        public ts_Module Module { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
