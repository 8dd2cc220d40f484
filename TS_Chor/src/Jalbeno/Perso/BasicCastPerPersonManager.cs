using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Matrix;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Dispo;

using Jalbeno.Framework.Extensions;

namespace Jalbeno.Perso {
    /// <summary>
    /// Enthält alle Informationen, welche für die Besetzung nötig sind, wie, wer, wo, wann
    /// </summary>
    public class BasicCastPerPersonManager {
         BasicCastPerRoleMatrix m_daten;
         readonly ts_DataList<ts_DataBesetzungStd> m_rols;
         readonly ts_DataList<ts_DataPersonal> m_personal;
         ts_DataBesetzungStdSoli_C m_castSoliDAL;
         readonly ts_DataStueck m_production;
         readonly ts_DataDienstplanArten m_department;
         readonly ts_DataSpielzeit m_season;
        readonly IEnumerable<IGrouping<ts_DataArbeitsbereich, ts_DataPersContractPerso>> m_workAreaContracts;
        readonly ts_DataPersContractPerso[] m_cp;

        /// <summary>
        /// Erstellt einen neuen Manager
        /// </summary>
        /// <param name="production">Zu besetzendes Stück</param>
        /// <param name="department">Abteilung, für die besetzt werden soll.</param>
        /// <param name="season">Spielzeit für die besetzt werden soll</param>
        public BasicCastPerPersonManager(ts_DataStueck production, ts_DataDienstplanArten department, ts_DataSpielzeit season, bool onlyEnsemble) {
            Requires.NotNull(department, "department");
            Requires.NotNull(production, "production");
            Requires.NotNull(season, "season");

            m_department = department;
            m_production = production;
            m_season = season;
          
            var filter = new ContractFilter() {  Department = department, Period = season.Period, OnlyMainDepartment = false };
            if (onlyEnsemble)
                filter.ContractTypeTypes = new ts_DataPersContractType.ts_VArt[] { ts_DataPersContractType.ts_VArt.Ensemble };
            var contractDal = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
            contractDal.LoadPersonen();

            contractDal.LoadRolleContract(false);
            // Child productions as a set, so the overlap test per contract needs no repeated scan.
            var prodNr = production.ProductionParts.Select((ts_DataStueckeTeil n) =>n.ChildProduction).ToHashSet();
            var conTracts = contractDal.LoadPersoContract();
            
            m_cp = conTracts.ToArray();

            //Die Personen raussuchen, 
            var persons = new List<ts_DataPersonal>(m_cp.Length);
            var contracts = new List<ts_DataPersContractPerso >(m_cp.Length);
            for (var  i = 0; i < m_cp.Length; i++) {
                var overlapping = m_cp[i].Vertrag.IsProductionContract();
                // A contract is kept when it is not tied to a production or when its productions
                // share at least one entry with the child productions of the cast production.
                if (!overlapping.Success || prodNr.Overlaps(overlapping.ReturnValue)) {
                    // Only the first kept contract per person is taken, so persons and contracts
                    // stay parallel lists of equal length and each person appears once.
                    if (!persons.Exists(pp => pp == m_cp[i].Vertrag.Person)) {
                        persons.Add(m_cp[i].Vertrag.Person);
                        contracts.Add(m_cp[i]);
                    }
                }
                
            }

            // From here on the contracts are the filtered list; the full loaded set is no longer
            // held.
            m_cp = contracts.ToArray();

            // Groups are built from contracts sorted by SortKey, so each work area lists its
            // contracts in that order. The query is deferred and runs again on each enumeration.
            m_workAreaContracts = from n in m_cp.OrderBy(n => n.SortKey) group n by n.Arbeitsbereich;
            
            m_personal = new ts_DataList<ts_DataPersonal>(persons.ToArray());

            m_rols = new ts_DataList<ts_DataBesetzungStd>(new ts_DataBesetzungStd_C(ts_evt.aktConnection, production, m_department.Gruppe).ToArray());

            // Must run after persons and roles are set, because the cast filter and the matrix
            // axes are built from them.
            MakeMatrix(season);
        }




         /// <summary>
         /// Loads the stored castings for the current roles and persons of the season and places
         /// each one into a new matrix at its role and person.
         /// </summary>
         void MakeMatrix(ts_DataSpielzeit season) {
            var filter = new BasicCastFilter { Roles = m_rols.Array, Persons = m_personal.Array, Season = season};

            m_castSoliDAL = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, filter);
            var besetzung = m_castSoliDAL.ToArray();
             
            m_daten = new BasicCastPerRoleMatrix(m_rols.Array, m_personal.Array);

            for (var i = 0; i < besetzung.Length; i++) {
                 
                    // Lookup by person number and role id throws when a stored casting points to a
                    // person or role outside the loaded lists; the filter is expected to prevent
                    // that.
                    var person = m_personal.Dictonary[besetzung[i].PersNr1];
                    m_daten.AddCast(m_rols.Dictonary[besetzung[i].RolleID], person, besetzung[i]);
            }
        }

         public ts_DataSpielzeit Season {
             get { return  m_season; }
         }


        /// <summary>
        /// gibt die Personen zurück, welche der Matrix zugrunde liegen
        /// </summary>
        public ts_DataPersonal[] Personen {
            get { return m_personal.Array; }
        }

        /// <summary>
        /// Gibt die Verträge zurück
        /// </summary>
        public IEnumerable<IGrouping<ts_DataArbeitsbereich , ts_DataPersContractPerso>> WorkAreaContracts {
             get { return m_workAreaContracts; }
         }

        public ts_DataPersContractPerso[] Contracts {
            get { return m_cp; }
        }

        /// <summary>
        /// gibt die Rollen für die Besetzung zurück
        /// </summary>
        public ts_DataBesetzungStd[] Rols {
            get { return m_rols.Array; }
        }

        /// <summary>
        /// Gibt die Produktion zurück
        /// </summary>
         public ts_DataStueck Production {
             get { return m_production; }
         }

        /// <summary>
        /// Gibt die Abteilung zurück
        /// </summary>
         public ts_DataDienstplanArten Department {
             get { return m_department; }
         }


        /// <summary>
        /// Gibt die Besetzung für eine Person in einer Rolle zurück
        /// </summary>
        /// <param name="role">Rolle gemäss Besetzung</param>
        /// <param name="person">Person</param>
        /// <returns>Besetzung</returns>
        public ts_DataBesetzungStdSoli GetCast(ts_DataBesetzungStd role, ts_DataPersonal person) {
                return m_daten.GetCast(role, person);

        }


        /// <summary>
        /// Fügt eine Neue Besetzung zur Rolle hinzu
        /// </summary>
        /// <param name="role">Rolle zu welcher die Besetzung gehört</param>
        /// <param name="person">Person welche besetzt ist</param>
        /// <param name="cast">Datenobjekt für die Besetzung</param>
        public void AddCast(ts_DataBesetzungStd role, ts_DataPersonal person, ts_DataBesetzungStdSoli cast) {
                m_daten.AddCast(role, person, cast);

        }

        /// <summary>
        /// Löscht eine Besetzung bei einer Person
        /// </summary>
        /// <param name="role">Rolle gemäss Besetzung</param>
        /// <param name="person">Person</param>
        /// <returns>Wahr, wenn erfolgreich gelöscht</returns>
        public bool Delete(ts_DataBesetzungStd role, ts_DataPersonal person) {
            // Deleting where no casting exists counts as success. The matrix cell is cleared only
            // after the data object deleted itself, so a failed delete leaves the matrix
            // unchanged.
            ts_DataBesetzungStdSoli result = m_daten.GetCast(role, person);
                if (result != null) {
                    if (result.Delete()) {
                        m_daten.Clear(role, person);
                        return true;
                    } else
                        return false;
                }
                return true;

            
        }

        /// <summary>
        /// Gibt eine neue leere Besetzung zurück
        /// </summary>
        /// <returns>Leere Besetzung</returns>
        public ts_DataBesetzungStdSoli GetNew() {
            // The new casting is not placed in the matrix; the caller adds it with AddCast.
            ts_DataBesetzungStdSoli value = m_castSoliDAL.GetNew();
              
            return value;
        }


        /// <summary>
        /// Gibt eine neue Rolle zurück
        /// </summary>
        /// <returns>Leere Rolle</returns>
        public ts_DataBesetzungStd GetNewRole() {
            // Created with id -1 and bound to the production and the department group, so it
            // belongs to the same role set the manager loads.
            var value = new ts_DataBesetzungStd_C(ts_evt.aktConnection, -1).GetNew();
            value.Stueck = m_production;
            value.OwnerGroup = m_department.Gruppe;
            // Position follows the last role in the array, e.g. last Pos 4 gives 5. This assumes
            // the roles are loaded in position order; with no roles Pos keeps its default.
            if (m_rols.Array.Length > 0){
                value.Pos = m_rols.Array[m_rols.Array.Length - 1].Pos + 1;
            }
            return value;
        }
    }

    /// <summary>
    /// Stellt die ganz einfache Besetzungsdatenbank dar
    /// </summary>
    /// <see cref="ts_DataBesetzungStdSoli"/>
    public class BasicCastPerRoleMatrix {
        Matrixplan<ts_DataBesetzungStd, ts_DataPersonal, ts_DataBesetzungStdSoli> m_data;

        /// <summary>
        /// Erstellt eine neue Matrix
        /// </summary>
        /// <param name="rols">Alle Besetzungsrollen</param>
        /// <param name="personen">Personen für welche besetzt werden soll.</param>
        public BasicCastPerRoleMatrix(ts_DataBesetzungStd[] rols, ts_DataPersonal[] personen) {
            Requires.NotNull(rols, "rols");
            Requires.NotNull(personen, "personen");
            m_data = new Matrixplan<ts_DataBesetzungStd, ts_DataPersonal, ts_DataBesetzungStdSoli>(rols, personen);

        }

        /// <summary>
        /// Gibt die Anzahl Personen zurück
        /// </summary>
        public int NumPersonen {
            // Counts the persons passed second to the constructor; they form the matrix columns.
            get { return m_data.NumColumns; }
        }


        /// <summary>
        /// Fügt eine Neue Besetzung zur Rolle hinzu
        /// </summary>
        /// <param name="role">Rolle zu welcher die Besetzung gehört</param>
        /// <param name="person">Person welche besetzt ist</param>
        /// <param name="basicCast">Basicbesetzung</param>
        public void AddCast(ts_DataBesetzungStd role, ts_DataPersonal person, ts_DataBesetzungStdSoli basicCast) {
            Requires.NotNull(role, "role");
            Requires.NotNull(person, "person");
            Requires.NotNull(basicCast, "basicCast");

            // Overwrites any casting already held in this cell, so one role and person hold at
            // most one casting.
            m_data.SetData(role, person, basicCast);
        
        }


        /// <summary>
        /// Gibt eine oder keine Besetzung für eine Person in einer Rolle wieder
        /// </summary>
        /// <param name="role">Rolle</param>
        /// <param name="person">Person</param>
        /// <returns>Besetzung</returns> 
        public ts_DataBesetzungStdSoli GetCast(ts_DataBesetzungStd role, ts_DataPersonal person) {
            Requires.NotNull(role, "role");
            Requires.NotNull(person, "person");

            return m_data.GetData(role, person);

        }

        /// <summary>
        /// Löscht eine Besetzung
        /// </summary>
        /// <param name="role">Rolle</param>
        /// <param name="person">Person</param>
        public void Clear(ts_DataBesetzungStd role, ts_DataPersonal person) {
            Requires.NotNull(role, "role");
            Requires.NotNull(person, "person");
            // Setting the cell to null only empties the matrix; the stored casting is not deleted
            // here.
            m_data.SetData(role, person, null);
        }
    }
}
