/*
 * Maps one row of the PeriodNotes table to an editable object. The record constructor reads the
 * columns by their position in SelectSql. The overrides give the base class the table, the key
 * column, the column names and the values it works with. Department is looked up in the basic data
 * cache from DepartmentId, and setting it stores only the id.
 */
using System;
using System.Data;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses
{
    /// <summary>One row of the table PeriodNotes: a note on the days from Start to End, of a department (or of all when it has none), in a category of day notes when given.</summary>
    public class ts_DataPeriodNotes : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.PeriodNotesID, t.StartDate, t.EndDate, t.DepartmentId, t.CategoryId, t.Note, t.LastModified, t.UserModified FROM PeriodNotes t";

        internal ts_DataPeriodNotes(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPeriodNotes(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // The indexes follow the column order of SelectSql, so changing that query means
            // changing them too.
            PeriodNotesID = Field<int>(record, 0);
            Start = Field<DateTime>(record, 1);
            End = Field<DateTime>(record, 2);
            DepartmentId = Field<int?>(record, 3);
            CategoryId = Field<int?>(record, 4);
            Note = Field<string>(record, 5);
            MarkSaved();
        }

        protected override string Table { get { return "PeriodNotes"; } }

        protected override string KeyColumn { get { return "PeriodNotesID"; } }

        protected override string[] Columns { get { return new[] { "StartDate", "EndDate", "DepartmentId", "CategoryId", "Note" }; } }

        protected override object[] GetValues()
        {
            // The values must stay in the same order as the names in Columns, with StartDate first
            // and Note last.
            return new object[] { Start, End, DepartmentId, CategoryId, Note };
        }

        protected override int Key
        {
            get { return PeriodNotesID; }
            set { PeriodNotesID = value; }
        }

        public int PeriodNotesID { get; private set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        /// <summary>The department of the note; null for all departments.</summary>
        public int? DepartmentId { get; set; }

        internal int? CategoryId { get; private set; }

        public string Note { get; set; }

        public ts_DataDienstplanArten Department
        {
            // A null id returns null without touching the cache.
            get { return DepartmentId == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(ts_BasicData.DienstplanArten, DepartmentId.Value); }
            set { DepartmentId = value == null ? (int?)null : value.DienstplanArtenID; }
        }
    }
}
