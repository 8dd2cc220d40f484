using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Land: a country, by its code (as addresses keep it) and its name.</summary>
    public class ts_DataLand : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.LandID, t.Code, t.Name, t.LastModified, t.UserModified FROM Land t";

        internal ts_DataLand(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            LandID = Field<int>(record, 0);
            Code = Field<string>(record, 1);
            Name = Field<string>(record, 2);
        }

        public override int Value
        {
            get { return LandID; }
        }

        internal int LandID { get; private set; }

        public string Code { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
