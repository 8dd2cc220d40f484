using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Interfaces;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table AuffTechAufgabe: a task of the staff at an activity: so many of a work group, in a role when it has one.</summary>
    public class ts_DataAuffTechAufgabe : ts_DataClass, ITaskInformation
    {
        internal const string SelectSql = "SELECT t.AuffTechAufgabeID, t.AuffNr, t.ABGruppeID, t.RolleID, t.Anzahl, t.Note, t.LastModified, t.UserModified FROM AuffTechAufgabe t";

        internal ts_DataAuffTechAufgabe(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AuffTechAufgabeID = Field<int>(record, 0);
            AuffNr = Field<int>(record, 1);
            ABGruppeID = Field<int>(record, 2);
            RolleID = Field<int>(record, 3);
            EmployeeCount = Field<int>(record, 4);
            Note = Field<string>(record, 5);
        }

        public override int Value
        {
            get { return AuffTechAufgabeID; }
        }

        public int AuffTechAufgabeID { get; private set; }

        public int AuffNr { get; private set; }

        public int ABGruppeID { get; private set; }

        /// <summary>The role of the task; 0 for none.</summary>
        public int RolleID { get; private set; }

        public int EmployeeCount { get; private set; }

        public string Note { get; private set; }

        /// <summary>The role of the task; null when it has none.</summary>
        public ts_DataBesetzungStd BesetzungStd
        {
            get { return RolleID == 0 ? null : Connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Rolleid = @p0", record => new ts_DataBesetzungStd(Connection, record), RolleID).FirstOrDefault(); }
        }

        public ts_DataABGruppe ABGruppe
        {
            get { return WorkAreaGroup; }
        }

        public ts_DataABGruppe WorkAreaGroup
        {
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataABGruppe>(ts_BasicData.ABGruppe, ABGruppeID); }
        }
    }
}
