using System.Data;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table DienstplanArtenKopf: whether a stage shows in the header of a department's duty roster.</summary>
    public class ts_DataDienstplanArtenKopf : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.DienstplanArtenKopfId, t.DienstplanArtenId, t.ZrNr, t.Visibility, t.LastModified, t.UserModified FROM DienstplanArtenKopf t";

        /// <summary>Whether a stage shows: when it has activities, always, or never.</summary>
        public enum tsStageVisibility
        {
            Auto = 0,
            TrueVisibility = 1,
            FalseVisibility = 2,
            VisibleOnActivities = Auto,
            AlwaysVisible = TrueVisibility,
            Hidden = FalseVisibility
        }

        internal ts_DataDienstplanArtenKopf(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DienstplanArtenKopfId = Field<int>(record, 0);
            DienstplanArtenId = Field<int>(record, 1);
            ZrNr = Field<int>(record, 2);
            Visibility = Field<tsStageVisibility>(record, 3);
        }

        public override int Value
        {
            get { return DienstplanArtenKopfId; }
        }

        public int DienstplanArtenKopfId { get; private set; }

        public int DienstplanArtenId { get; private set; }

        /// <summary>The stage.</summary>
        public int ZrNr { get; private set; }

        public tsStageVisibility Visibility { get; private set; }
    }
}
