using System.Data;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>
    /// One row of the table UserGruppe: a user (or a database role the user is a member of) acts for a
    /// group in a permission area, with a right (Schreiben) and option flags (OptionsFlag, the permission
    /// flags of the area, e.g. ContractDataPermissions) there.
    /// </summary>
    public partial class ts_DataUserGruppe : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.UserGruppeID, t.UserName, t.GruppeID, t.Berechtigungsbereich, t.Schreiben, t.OptionsFlag, t.LastModified, t.UserModified FROM UserGruppe t";

        /// <summary>The area a permission of a group covers.</summary>
        public enum ts_Berechtigungsbereich
        {
            ts_Submissionsbereich = 1,
            Vertrag = 2,
            ModulGruppenrechte = 3,
            Schichteinsatz = 4,
            Dienstplan = 5,
            Lohnarten = 7,
            ActivityTasks = 8,
            Dispo = 2101,
            Disposition = 2102,
            Aufträge = 2103,
            Vertraege = 2104,
            /// <summary>Ordering: the cost centres orders may be booked on.</summary>
            Bestellwesen = 2701,
            /// <summary>The management of orders.</summary>
            Objektwesen = 2702,
            /// <summary>Petty cash funds.</summary>
            Taschengeld = 2703,
            /// <summary>The productions' budget reports (part 005).</summary>
            Stuecke = 501,
            /// <summary>The contract fees (part 005).</summary>
            Budget = 502,

            // The areas of the contacts and contracts (part 023).
            Contract = Vertrag,
            Verträge_Group = Vertrag,
            Contracts = Vertraege,
            Module = 2301,
            modul = Module,
            Tabelle = 2302,
            Anhang = 2303,
            ContractTabAccessPermissions = 2304,
            Dispo_MitarbeiterAddress = 2305,
            Gruppe = 2306,
            Perso = 2307,
            Personendaten = 2308,
            VP = 2309,
            adressFreigabe = 2310,
            bbTerminManager = 2311,
            /// <summary>The owner groups of contact and cast address lists (part 008's address plan report).</summary>
            Contacts = 2312,
            Casts = 2313,

            // The areas of the staff planning (part 030), under the names the part gives them.
            Tab_Dienstplan__5 = Dienstplan,
            eDienstplaeneBearbeiten = Dienstplan,
            Betriebsdaten = ActivityTasks,
            Spielplan = Dispo,
            Perso_AngesetzteStunden = Lohnarten,
            Nachtbasisplanung = Lohnarten,
            mod_kasse = Lohnarten,
            // The areas of the chorus and ballet (part 006), under the names the part gives them.
            ts_PlanBesetzung = Dispo,
            Mit = Personendaten,
            Schluessel = Tabelle,
            ModulgruppenBasis = ModulGruppenrechte,
            BereichLesenSchreiben = ContractTabAccessPermissions,
            /// <summary>The departments whose forecast of the orchestra (part 026) may be calculated.</summary>
            Abrufmodul = 2601
        }

        internal ts_DataUserGruppe(TsDBA connection, IDataRecord record, ts_DataGroup group) : base(connection, record)
        {
            UserGruppeID = Field<int>(record, 0);
            UserName = Field<string>(record, 1);
            GruppeID = Field<int>(record, 2);
            Gruppe = group;
            Berechtigungsbereich = Field<ts_Berechtigungsbereich>(record, 3);
            Schreiben = Field<GroupRight>(record, 4);
            OptionsFlag = Field<long>(record, 5);
        }

        public override int Value
        {
            get { return UserGruppeID; }
        }

        public int UserGruppeID { get; private set; }

        /// <summary>The user or database role the row is for.</summary>
        public string UserName { get; private set; }

        public int GruppeID { get; private set; }

        public ts_DataGroup Gruppe { get; private set; }

        public ts_Berechtigungsbereich Berechtigungsbereich { get; private set; }

        public GroupRight Schreiben { get; private set; }

        /// <summary>Whether the membership grants writing (a right of Write or more).</summary>
        public bool HasWriteRight
        {
            get { return Schreiben >= GroupRight.Write && Schreiben != GroupRight.Reservations; }
        }

        /// <summary>The permission flags the membership grants in its area.</summary>
        public long OptionsFlag { get; private set; }
    }
}
