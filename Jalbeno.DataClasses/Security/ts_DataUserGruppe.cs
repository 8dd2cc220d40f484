using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>
    /// One row of the table UserGruppe: the membership of a user in a module group for a permission area,
    /// with the options (permission flags of the area, e.g. ContractDataPermissions) it grants.
    /// </summary>
    public class ts_DataUserGruppe : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.UserGruppeId, t.UserName, t.GruppeID, t.Berechtigungsbereich, t.OptionsFlag, t.Schreiben, t.LastModified, t.UserModified FROM UserGruppe t";

        internal ts_DataUserGruppe(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            UserGruppeId = Field<int>(record, 0);
            UserName = Field<string>(record, 1);
            GruppeID = Field<int>(record, 2);
            Berechtigungsbereich = Field<ts_Berechtigungsbereich>(record, 3);
            OptionsFlag = Field<long>(record, 4);
            Schreiben = Field<GroupRight>(record, 5);
        }

        public override int Value
        {
            get { return UserGruppeId; }
        }

        internal int UserGruppeId { get; private set; }

        internal string UserName { get; private set; }

        public int GruppeID { get; private set; }

        /// <summary>The group (the cached instance).</summary>
        public ts_DataGroup Gruppe
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group).FirstOrDefault(g => g.GruppeID == GruppeID); }
        }

        public ts_Berechtigungsbereich Berechtigungsbereich { get; private set; }

        /// <summary>The permission flags the membership grants in its area.</summary>
        public long OptionsFlag { get; private set; }

        /// <summary>The right the membership gives in its area.</summary>
        public GroupRight Schreiben { get; private set; }

        /// <summary>The membership allows writing (Schreiben is ReadWrite).</summary>
        public bool HasWriteRight
        {
            get { return Schreiben == GroupRight.ReadWrite; }
        }

        /// <summary>The area a permission of a group covers.</summary>
        public enum ts_Berechtigungsbereich
        {
            ts_Submissionsbereich = 1,
            Vertrag = 2,
            ModulGruppenrechte = 3,
            Schichteinsatz = 4,
            Dienstplan = 5,
            Disposition = 6,
            Lohnarten = 7,
            ActivityTasks = 8
        }
    }
}
