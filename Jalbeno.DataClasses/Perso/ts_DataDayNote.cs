/*
 * Maps one day note row to an editable object. It is made either new for a department, category
 * and day, or from a record read with SelectSql, whose column order sets the indexes the record
 * constructor reads. Table, KeyColumn, Columns and GetValues tell the ts_DataEditable base what to
 * write, and Columns and GetValues must keep the same order. The font format is stored as XML
 * text.
 */
using System;
using System.Data;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table DayNote: a note of a department for a day, of a category, with its format.</summary>
    public class ts_DataDayNote : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.DayNoteId, t.DienstplanArtenId, t.DayNoteCategoryId, t.Datum, t.Note, t.FormatXml, t.LastModified, t.UserModified FROM DayNote t";

        internal ts_DataDayNote(TsDBA connection, int departmentId, int categoryId, DateTime day) : base(connection)
        {
            DepartmentId = departmentId;
            CategoryId = categoryId;
            // Only the date part is kept, so a day given with a time such as 14:30 is stored as
            // midnight of that day.
            Datum = day.Date;
            Format = new FontFormat { Font = new FontInfo() };
        }

        internal ts_DataDayNote(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DayNoteId = Field<int>(record, 0);
            DepartmentId = Field<int>(record, 1);
            CategoryId = Field<int>(record, 2);
            Datum = Field<DateTime>(record, 3);
            Note = Field<string>(record, 4);
            string xml = Field<string>(record, 5);
            // An empty XML value, or one that deserializes to null, gives a default format. The
            // next line then makes sure Font is never null, so callers can read it without checks.
            Format = (string.IsNullOrEmpty(xml) ? null : ts_Serialization.DeserializeFromXmlString<FontFormat>(xml)) ?? new FontFormat();
            Format.Font = Format.Font ?? new FontInfo();
            MarkSaved();
        }

        protected override string Table { get { return "DayNote"; } }

        protected override string KeyColumn { get { return "DayNoteId"; } }

        protected override string[] Columns { get { return new[] { "DienstplanArtenId", "DayNoteCategoryId", "Datum", "Note", "FormatXml" }; } }

        protected override object[] GetValues()
        {
            // Same order as Columns, and the format is written back as XML.
            return new object[] { DepartmentId, CategoryId, Datum, Note, ts_Serialization.SerializeToXmlString(Format) };
        }

        protected override int Key
        {
            get { return DayNoteId; }
            set { DayNoteId = value; }
        }

        public int DayNoteId { get; private set; }

        public int DepartmentId { get; private set; }

        public int CategoryId { get; private set; }

        public DateTime Datum { get; private set; }

        public string Note { get; set; }

        /// <summary>The style and colours of the note.</summary>
        public FontFormat Format { get; set; }
    }
}
