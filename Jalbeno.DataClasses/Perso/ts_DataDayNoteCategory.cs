using System.Data;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table DayNoteCategory: a kind of notes of the days of the duty roster, shown as a row of its height.</summary>
    public class ts_DataDayNoteCategory : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.DayNoteCategoryId, t.Name, t.RowHigh, t.Sort, t.LastModified, t.UserModified FROM DayNoteCategory t";

        internal ts_DataDayNoteCategory(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DayNoteCategoryId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            RowHigh = Field<float>(record, 2);
            Sort = Field<int>(record, 3);
        }

        public override int Value
        {
            get { return DayNoteCategoryId; }
        }

        public int DayNoteCategoryId { get; private set; }

        public string Name { get; private set; }

        /// <summary>The height of the row in the printout; -1 for automatic.</summary>
        public float RowHigh { get; private set; }

        public int Sort { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
