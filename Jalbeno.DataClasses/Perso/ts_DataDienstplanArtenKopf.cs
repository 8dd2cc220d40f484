/*
 * Maps one header setting of a department's duty roster as an editable row. It is loaded from
 * SelectSql in column order and written through the ts_DataEditable base from Columns and
 * GetValues. Visibility is stored as its integer value, and Stage finds the stage for ZrNr in the
 * cached stage list.
 */
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table DienstplanArtenKopf: a setting of the header of a department's duty roster (KatNr 3: whether a stage shows).</summary>
    public class ts_DataDienstplanArtenKopf : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.DienstplanArtenKopfId, t.DienstplanArtenId, t.ZrNr, t.Visibility, t.KatNr, t.LastModified, t.UserModified FROM DienstplanArtenKopf t";

        /// <summary>Whether a stage shows: when it has activities, always, or never.</summary>
        public enum tsStageVisibility
        {
            /// <summary>
            /// The stored integers 0, 1 and 2 are what the table holds, so changing them would
            /// change the meaning of rows already saved.
            /// </summary>
            Auto = 0,
            TrueVisibility = 1,
            FalseVisibility = 2,
            /// <summary>
            /// Aliases of the three values above, so both names read and store the same number.
            /// Turning a value back into a name may give either spelling.
            /// </summary>
            VisibleOnActivities = Auto,
            AlwaysVisible = TrueVisibility,
            Hidden = FalseVisibility
        }

        internal ts_DataDienstplanArtenKopf(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataDienstplanArtenKopf(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DienstplanArtenKopfId = Field<int>(record, 0);
            DienstplanArtenId = Field<int>(record, 1);
            ZrNr = Field<int>(record, 2);
            Visibility = Field<tsStageVisibility>(record, 3);
            KatNr = Field<int>(record, 4);
            MarkSaved();
        }

        protected override string Table { get { return "DienstplanArtenKopf"; } }

        protected override string KeyColumn { get { return "DienstplanArtenKopfId"; } }

        protected override string[] Columns { get { return new[] { "DienstplanArtenId", "ZrNr", "Visibility", "KatNr" }; } }

        protected override object[] GetValues()
        {
            // Same order as Columns, and the enum is written as its int.
            return new object[] { DienstplanArtenId, ZrNr, (int)Visibility, KatNr };
        }

        protected override int Key
        {
            get { return DienstplanArtenKopfId; }
            set { DienstplanArtenKopfId = value; }
        }

        public int DienstplanArtenKopfId { get; private set; }

        public int DienstplanArtenId { get; set; }

        /// <summary>The stage.</summary>
        public int ZrNr { get; set; }

        public tsStageVisibility Visibility { get; set; }

        /// <summary>The kind of the setting (3: the visibility of a stage).</summary>
        public int KatNr { get; set; }

        public ts_DataBuehne Stage
        {
            // Searched in the cached stages on every read; null when no stage has the number ZrNr.
            get { return ts_evt.BasicCache.GetData_C<ts_DataBuehne_C>(ts_BasicData.Buehne).FirstOrDefault(b => b.Nr == ZrNr); }
        }
    }
}
