/*
 * Maps one AuffDienstplanArten row to properties and back. The record constructor reads a row
 * selected with SelectSql, and the other constructor starts an unsaved row for an activity and a
 * department. The Table, KeyColumn, Columns, GetValues and Key overrides give the base class the
 * table, key and column values to write. Columns and GetValues must list the same fields in the
 * same order.
 */
using System.Data;
using System.Drawing;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table AuffDienstplanArten: what a department of the duty roster notes about an activity, whether it hides it, and its colours there.</summary>
    public class ts_DataAuffDienstplanArten : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.AuffDienstplanArtenId, t.AuffNr, t.DienstplanArtenId, t.Note, t.IsNotVisible, t.BackColor, t.ForeColor, t.LastModified, t.UserModified FROM AuffDienstplanArten t";

        /// <summary>
        /// Starts a row not yet in the table, so AuffDienstplanArtenId keeps its default 0 until
        /// Key is set.
        /// </summary>
        internal ts_DataAuffDienstplanArten(TsDBA connection, int auffNr, int departmentId) : base(connection)
        {
            AuffNr = auffNr;
            DepartmentId = departmentId;
        }

        internal ts_DataAuffDienstplanArten(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indices 0 to 6 follow the column order of SelectSql, and the trailing LastModified
            // and UserModified columns are not read here, so SelectSql and these indices must
            // change together.
            AuffDienstplanArtenId = Field<int>(record, 0);
            AuffNr = Field<int>(record, 1);
            // The DienstplanArtenId column is exposed under the name DepartmentId.
            DepartmentId = Field<int>(record, 2);
            Note = Field<string>(record, 3);
            IsNotVisible = Field<bool>(record, 4);
            BackColor = Field<int>(record, 5);
            ForeColor = Field<int>(record, 6);
            MarkSaved();
        }

        protected override string Table { get { return "AuffDienstplanArten"; } }

        protected override string KeyColumn { get { return "AuffDienstplanArtenId"; } }

        protected override string[] Columns { get { return new[] { "AuffNr", "DienstplanArtenId", "Note", "IsNotVisible", "BackColor", "ForeColor" }; } }

        protected override object[] GetValues()
        {
            return new object[] { AuffNr, DepartmentId, Note, IsNotVisible, BackColor, ForeColor };
        }

        protected override int Key
        {
            get { return AuffDienstplanArtenId; }
            set { AuffDienstplanArtenId = value; }
        }

        public int AuffDienstplanArtenId { get; private set; }

        public int AuffNr { get; private set; }

        public int DepartmentId { get; private set; }

        /// <summary>The activity (AuffNr).</summary>
        public int ActivityId
        {
            get { return AuffNr; }
        }

        public string Note { get; set; }

        public bool IsNotVisible { get; set; }

        /// <summary>The colours as ARGB (0 for none).</summary>
        public int BackColor { get; set; }

        public int ForeColor { get; set; }

        public BackAndForeColor Colors
        {
            // A stored 0 maps to Color.Empty rather than Color.FromArgb(0), so fully transparent
            // black cannot be kept as a colour.
            get { return new BackAndForeColor(BackColor == 0 ? Color.Empty : Color.FromArgb(BackColor), ForeColor == 0 ? Color.Empty : Color.FromArgb(ForeColor)); }
        }
    }
}
