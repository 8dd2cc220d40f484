/*
 * Builds an editable grid of cast entries for one activity and one department, with persons as
 * rows and roles as columns. The constructor first loads the department's contracts valid on the
 * activity date and keeps the distinct persons. It then loads the roles for the activity's piece
 * and the department group. Finally it loads the existing casts for those persons and places each
 * one that has a role into the grid. Afterwards, Cast returns the existing entry or creates one,
 * and Delete removes it through the cast service. Both keep the grid in step, while CastList stays
 * the list loaded at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using InversionOfControl = Jalbeno.Core.InversionOfControl;

namespace Jalbeno.Chor {
    public class ActivityDepartmentCastPerRoleManager {
        /// <summary>
        /// Grid of persons by roles. The constructor fills it from m_castDAL, and Cast, AddCast and
        /// Delete update it afterwards.
        /// </summary>
        private readonly ActivityDepartmentCastPerRoleMatrix m_daten;
        private readonly ts_DataList<ts_DataBesetzungStd> m_rols;
        private readonly ts_DataList<ts_DataPersonal> m_personal;
        private readonly ts_DataBesetzungData_C m_castDAL;
        private readonly ts_DataAuff m_activity;
        private readonly ts_DataDienstplanArten m_department;
        private readonly ICastService m_castService;
        private readonly IList<IGrouping<ts_DataArbeitsbereich, ts_DataPersContractPerso>> m_workAreaContracts;
        /// <summary>
        /// Starts as all contracts sorted by SortKey and is replaced by the filtered list, so the
        /// sort order carries over to Contracts and WorkAreaContracts.
        /// </summary>
        private readonly ts_DataPersContractPerso[] m_cp;

        public ActivityDepartmentCastPerRoleManager(ts_DataAuff activity, ts_DataDienstplanArten department, bool filterProductionContracts) {
            #region params
            Requires.NotNull(department, "department");
            Requires.NotNull(activity, "activity");
            #endregion

            #region inits
            m_castService = Core.InversionOfControl.Dependency.Resolve<ICastService>();
            m_activity = activity;
            m_department = department;
            #endregion

            #region list of persons
            // The period starts and ends on the activity date, so only contracts valid on that
            // single day are loaded. Contracts outside the department's main department are
            // included as well.
            var filter = new ContractFilter {
                Department = department, 
                Period = new Zeitraum(m_activity.Datum, m_activity.Datum),
                OnlyMainDepartment = false
            };
            var persoContractData = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
            persoContractData.LoadPersonen();
            var contractPerso = persoContractData.LoadPersoContract();
            m_cp = contractPerso.OrderBy(c => c.SortKey).ToArray();
            var lP = new List<ts_DataPersonal>(m_cp.Length);
            var lptm = new List<ts_DataPersContractPerso>(m_cp.Length);
            for (var i = 0; i < m_cp.Length; ++i) {
                // A contract is skipped only when IsProductionContract succeeds and its list
                // contains the activity's piece. If the call fails, the contract is kept.
                if (filterProductionContracts) {
                    var productionContractsOrRes = m_cp[i].Vertrag.IsProductionContract();
                    if (productionContractsOrRes.Success) {
                        if (productionContractsOrRes.ReturnValue.Contains(activity.Stueck)) {
                            continue;
                        }
                    }
                }
                // A person with several contracts is added once. Exists scans the list linearly
                // using the == operator.
                if (!lP.Exists(pp => pp == m_cp[i].Vertrag.Person)) {
                    lP.Add(m_cp[i].Vertrag.Person);
                }
                // Every kept contract is added, even for a person already listed, so Contracts can
                // hold several entries per person.
                lptm.Add(m_cp[i]);
                
            }
            
            m_cp = lptm.ToArray();
            var personen = new ts_DataList<ts_DataPersonal>(lP.ToArray());
            #endregion

            #region list of roles
            // Loads the roles for the activity's piece and the department group. The last filter
            // argument is passed as null.
            var rols = new ts_DataBesetzungStd_C(ts_evt.aktConnection, activity.Stueck, m_department.Gruppe, default(bool?));
            var rollen = new ts_DataList<ts_DataBesetzungStd>(rols.ToArray());
            #endregion
            
            
            m_personal = personen;
            m_rols = rollen;
            // Enumerable.GroupBy keeps keys in order of first appearance and elements in their
            // sorted order.
            m_workAreaContracts = m_cp.GroupBy(n => n.Arbeitsbereich).ToList();

            #region Casts
            // Casts for this activity, group and these persons, including cancelled casts and
            // casts of cancelled activities.
            m_castDAL = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter(activity) {
                Group = m_department.Gruppe, 
                Persons = personen.Array, 
                WithCanceledCast = true,
                WithCanceledActivities = true
            });

            m_daten = new ActivityDepartmentCastPerRoleMatrix(rollen.Array, personen.Array);
            
            #endregion
            // Casts without a role stay only in CastList. Each cast with a role is placed at its
            // person and role through the two lists' Dictonary lookups.
            foreach (var cast in m_castDAL.Where(n => n.RolleId.HasValue)) {
                var person = m_personal.Dictonary[cast.PersNr];
                m_daten.AddCast(rollen.Dictonary[cast.RolleId.Value], person, cast);
            }
        }

        public IList<IGrouping<ts_DataArbeitsbereich, ts_DataPersContractPerso>> WorkAreaContracts {
            get { return m_workAreaContracts; }
        }

        public ts_DataAuff Activity {
            get { return m_activity; }
        }

        public ts_DataDienstplanArten Department {
            get { return m_department; }
        }

        public ts_DataPersonal[] Personen {
            get {
                return m_personal.Array;
            }
        }

        public ts_DataList<ts_DataPersonal> PersonenDL {
            get {
                return m_personal;
            }
        }

        public ts_DataPersContractPerso[] Contracts {
            get { return m_cp; }
        }

        public ts_DataBesetzungStd[] Rols {
            get {
                return m_rols.Array;
            }
        }

        public ts_DataList<ts_DataBesetzungStd> RolsDL {
            get {
                return m_rols;
            }
        }

        /// <summary>
        /// The grid's cell for this role and person. Cast treats a null result as no entry yet.
        /// </summary>
        public ts_DataBesetzungData GetCast(ts_DataBesetzungStd role, ts_DataPersonal person) {
            Requires.NotNull(role, "role");
            Requires.NotNull(person, "person");
            return m_daten.GetCast(role, person);
        }

        public IEnumerable<ts_DataBesetzungData> GetPersonCastList(ts_DataPersonal person) {
            Requires.NotNull(person, "person");
            return m_daten.GetPersonCastList(person);
        }

        public IEnumerable<ts_DataBesetzungData> GetRolesCastList(IList<ts_DataBesetzungStd> roles) {
            Requires.NotNull(roles, "role");
            return m_daten.GetRolesCastList(roles);
        }

        public IList<ts_DataBesetzungData> CastList {
            get { return m_castDAL; }
        }

        /// <summary>
        /// Get-or-create. An existing cell is returned unchanged. Otherwise a new entry from
        /// m_castDAL is bound to the person, role and activity with BesSort 0, then saved. If
        /// saving reports an error, the error is shown as a warning, and the entry is still placed
        /// in the grid and returned.
        /// </summary>
        public ts_DataBesetzungData Cast(ts_DataBesetzungStd role, ts_DataPersonal person) {
            Requires.NotNull(role, "role");
            Requires.NotNull(person, "person");

            var cast = GetCast(role, person);
            if (cast != null) {
                return cast;
            }
            cast = m_castDAL.GetNew();
            cast.Person = person;
            cast.BesetzungStd = role;
            cast.Auff = m_activity;
            cast.BesSort = 0;
            string error;
            if (!cast.Save(out error)) {
                var messageService = InversionOfControl.Dependency.Resolve<IMessageService>();
                messageService.ShowWarning(error);
            }
            AddCast(role, person, cast);
            return cast;
        }

        /// <summary>
        /// Writes only to the grid, not to CastList.
        /// </summary>
        public void AddCast(ts_DataBesetzungStd role, ts_DataPersonal person, ts_DataBesetzungData cast) {
            m_daten.AddCast(role, person, cast);
        }

        /// <summary>
        /// Returns true when the cell was empty or the cast service deleted the entry, and the cell
        /// is then cleared. Returns false when the service refuses, and the cell is left as it was.
        /// </summary>
        public bool Delete(ts_DataBesetzungStd role, ts_DataPersonal person) {
            Requires.NotNull(role, "role");
            Requires.NotNull(person, "person");

            var cast = m_daten.GetCast(role, person);
            if (cast != null) {
                if (m_castService.DeleteCast(cast, null)) {
                    m_daten.Clear(role, person);
                    return true;
                }
                return false;
            }
            return true;
        }
    }
}
