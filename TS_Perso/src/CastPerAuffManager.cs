using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso
{
    public class CastPerAuffManager
    {
        private readonly CastPerAuffMatrix m_daten;
        private readonly ts_DataList<ts_DataPersonal> m_personal;
        private readonly IDictionary<int, ts_DataAuff> m_activities;
        private ts_DataBesetzungData_C m_castDal;

        private readonly ts_DataDienstplanArten m_department;
        private readonly bool m_displayBonuses;
        private readonly ts_DataPersContractPerso[] m_pc;
        private readonly IList<IGrouping<ts_DataArbeitsbereich, ts_DataPersContractPerso>> m_workAreaContracts;
        private readonly ICastService m_castService;
        
        #region Constructor

        public CastPerAuffManager(ICollection<ts_DataAuff> activities, ts_DataDienstplanArten department,
                                    Zeitraum period, bool displayBonuses, [CanBeNull]IEnumerable<ts_DataArbeitsbereich> workAreas, 
                                    bool enableProductionContractFilter, ICastService castService, bool forceExactWorkAreas)
        {
            Requires.NotNull(activities, "activities");
            Requires.NotNull(department, "department");

            m_castService = castService;

            m_activities = activities.ToDictionary(n => n.AuffNr);

            var contractFilter = new ContractFilter { Period = period };
            if (workAreas != null)
            {
                contractFilter.Workareas = workAreas;
            }
            else
            {
                contractFilter.Department = department;
            }

            var perContract = new ts_DataPersContract_C(ts_evt.aktConnection, contractFilter);
            HashSet<ts_DataStueck> productionChildPartsFilter = null;
            
            ts_evt.DataCache.AddRangeDataClass<ts_DataPersContract>(perContract);

            // load all persons with contract quantities in the period
            ts_evt.DataCache.AddRangeDataClass<ts_DataPersonal>(perContract.LoadPersonen());

            IList<ts_DataPersContractPerso> persContract = perContract.LoadPersoContract();

            perContract.LoadRolleContract(false);

            if (enableProductionContractFilter)
            {
                // Built only when the production filter is on, so the set is null otherwise; the
                // loop below reads it only under the same flag.
                productionChildPartsFilter = activities.SelectMany(a => a.Stueck.ProductionParts).Select(pp => pp.ChildProduction).ToHashSet();
            }

            var tmpPersonen = new List<ts_DataPersonal>(perContract.Count());
            var tmpPC = new List<ts_DataPersContractPerso>(persContract.Count());

            // perform all the filters
            foreach(var pc  in persContract.OrderBy(n => n.SortKey))
            {
                if (enableProductionContractFilter)
                {
                    var contractProductionParts = pc.Vertrag.IsProductionContract();
                    // A contract is dropped only when it is a production contract and none of its
                    // production parts is a child production of the loaded activities. Contracts
                    // for which IsProductionContract does not succeed always pass this filter.
                    if (contractProductionParts.Success && !productionChildPartsFilter.Overlaps(contractProductionParts.ReturnValue))
                    {
                        continue; //skip the whole pers contract
                    }
                }

                // perso list for matrix control
                if (!tmpPersonen.Exists(pp => pp == pc.Vertrag.Person))
                {
                    tmpPersonen.Add(pc.Vertrag.Person);
                }
                
                // Contract p.p. list
                tmpPC.Add(pc);
            }

            m_pc = tmpPC.ToArray();
            m_workAreaContracts = m_pc.GroupBy(n => n.Arbeitsbereich).ToList();

            if (forceExactWorkAreas && workAreas != null)
            {
                // Only applied when work areas were passed in: each requested work area that has
                // no loaded contract gets an empty group, so it still shows up as its own group.
                // After that concat the list is re-sorted by work area sort order, then by name;
                // without forcing, the groups keep the order in which GroupBy first met each work
                // area in the SortKey-ordered contracts.
                var workAreasWithoutContracts = workAreas.Except(m_workAreaContracts.Select(g => g.Key));
                // order the groups by the work area sort order, then by name
                m_workAreaContracts = m_workAreaContracts.Concat(workAreasWithoutContracts.Select(wa => new EmptyGrouping<ts_DataArbeitsbereich, ts_DataPersContractPerso>(wa))).OrderBy(g => g.Key.Sort).ThenBy(g => g.Key.Name).ToList();
            }

            m_department = department;
            m_displayBonuses = displayBonuses;
            m_personal = new ts_DataList<ts_DataPersonal>(tmpPersonen.ToArray());
            m_daten = new CastPerAuffMatrix(activities, m_personal.Array, Dependency.Resolve<IActivityDepartmentInformationService>(), m_department);
            
            FillMatrix();
        }

        private void FillMatrix()
        {
            // Canceled casts, casts of canceled activities and covers are all loaded here, so the
            // matrix holds them too; filtering for headcount happens in GetActivityWorkAreaSum.
            var castFilter = new CastFilter
                {
                    Group = m_department.Gruppe, 
                    Activities = m_activities.Values, 
                    Persons = m_personal.Array,
                    WithCanceledCast = true,
                    WithCanceledActivities = true,
                    WithCover = true,
                    PreloadBonuses = m_displayBonuses
                };

            m_castDal = new ts_DataBesetzungData_C(ts_evt.aktConnection, castFilter);

            // Add the casts into the personal und activities maps
            foreach (var cast in m_castDal)
            {
                // Each loaded cast is linked to the manager's own activity instance, so that
                // queries comparing cast.Auff with an activity by reference find it. The indexers
                // throw if a cast refers to an activity or person not loaded here; the cast filter
                // restricts to these activities and persons.
                cast.Auff = m_activities[cast.AuffNr];
                m_daten.AddCast(m_activities[cast.AuffNr], m_personal.Dictonary[cast.PersNr], cast);
            }
        }

        #endregion

        /// <summary>
        /// Refreshes the cast of the manager. Loads everything new from the database.
        /// </summary>
        public void RefreshCast()
        {
            // The matrix is emptied before reloading, otherwise FillMatrix would add every cast a
            // second time. Contracts, persons and work area groups are not reloaded.
            m_daten.Clear();
            FillMatrix();
        }

        #region Public properties and query methods

        /// <summary>
        /// Gets a list of all person whos contracts are loaded into the manager.
        /// </summary>
        public ts_DataPersonal[] Personen
        {
            get {  return m_personal.Array; }
        }

        /// <summary>
        /// Gets a list of all contracts loaded into the manager. 
        /// </summary>
        public ts_DataPersContractPerso[] Contracts
        {
            get { return m_pc; }
        }

        /// <summary>
        /// Gets a collection of work areas and their contracts grouped.
        /// </summary>
        public IList<IGrouping<ts_DataArbeitsbereich, ts_DataPersContractPerso>> WorkAreaContracts
        {
            get { return m_workAreaContracts; }
        }

        /// <summary>
        /// Gets all casts grouped by person.
        /// </summary>
        /// <returns>Returns all casts grouped by person.</returns>
        public Dictionary<ts_DataPersonal, List<ts_DataBesetzungData>> GetCastByPersons()
        {
            var castByPersons = new Dictionary<ts_DataPersonal, List<ts_DataBesetzungData>>();
            
            foreach (ts_DataPersContractPerso wa in m_pc)
            {
                if (!castByPersons.ContainsKey(wa.Vertrag.Person))
                {
                    // Only persons with a loaded contract get an entry; a person with several
                    // contracts is added once.
                    castByPersons.Add(wa.Vertrag.Person, m_castDal.Where(c => c.Person == wa.Vertrag.Person).ToList());
                }
            }

            return castByPersons;
        }

        /// <summary>
        /// Gets all casts grouped by person contract.
        /// </summary>
        /// <returns>Returns all casts grouped by person contract.</returns>
        public Dictionary<ts_DataPersContract, List<ts_DataBesetzungData>> GetCastByContract()
        {
            // Contracts are made distinct first, since ToDictionary throws on a duplicate key.
            // Each contract gets all casts of its person, not only the ones tied to that contract.
            return
                m_pc.Select(n => n.Vertrag).Distinct().ToDictionary(wa => wa,
                                                                    wa =>
                                                                    m_castDal.Where(
                                                                        c => c.Person == wa.Person).ToList());
        }

        /// <summary>
        /// Gets all contract person combinations that work on a specific activity with their actual cast.
        /// </summary>
        /// <param name="activity">The requested activity.</param>
        /// <param name="workAreas">If not null only person of the particular work areas are returned. If null all person are returned.</param>
        /// <returns>Returns all contract person combinations that work on the given activity with their actual cast</returns>
        public IEnumerable<Tuple<ts_DataPersContractPerso, ts_DataBesetzungData>> GetActivityCast([NotNull]ts_DataAuff activity, [CanBeNull]List<ts_DataArbeitsbereich> workAreas)
        {
            // A null or empty work area list means no filter. This is a deferred cross join of
            // contracts and all loaded casts, so it is evaluated again on each enumeration and its
            // cost is contracts times casts.
            var z = m_pc.Where(contractPerso => workAreas == null || workAreas.Count == 0 || workAreas.Contains(contractPerso.Arbeitsbereich))
                .SelectMany(contractPerso => m_castDal, (contractPerso, cast) => new { contractPerso, cast })
                .Where(a => a.cast.Person == a.contractPerso.Vertrag.Person && a.cast.Auff == activity)
                .Select(a => Tuple.Create(a.contractPerso, a.cast));

            return z;
        }

        /// <summary>
        /// Gets the activity for the given id.
        /// </summary>
        /// <param name="activityId">The activity id.</param>
        /// <returns>Returns the activity for the given id.</returns>
        [CanBeNull]
        public ts_DataAuff GetActivity(int activityId)
        {
            return m_daten.Activities.FirstOrDefault(a => a.AuffNr == activityId);
        }

        /// <summary>
        /// Gets the person for the given id.
        /// </summary>
        /// <param name="persId">The person id.</param>
        /// <returns>Returns the person for the given id.</returns>
        [CanBeNull]
        public ts_DataPersonal GetPerson(int persId)
        {
            return m_personal.Dictonary.GetOrDefault(persId);            
        }

        /// <summary>
        /// Gets all casts of an activity and a person.
        /// </summary>
        /// <param name="auff">The activity.</param>
        /// <param name="person">The person.</param>
        /// <returns>Returns all casts of an activity and a person.</returns>
        [CanBeNull]
        public IList<ts_DataBesetzungData> GetCast(ts_DataAuff auff, ts_DataPersonal person)
        {
            return m_daten.GetCast(auff, person);
        }

        /// <summary>
        /// Gets all casts of an activity and a person including the canceled ones.
        /// </summary>
        /// <param name="auff">The activity.</param>
        /// <param name="person">The person.</param>
        /// <returns>Returns all casts of an activity and a person including the canceled ones.</returns>
        [CanBeNull]
        public IList<ts_DataBesetzungData> GetCastWithCanceled(ts_DataAuff auff, ts_DataPersonal person)
        {
            return m_daten.GetCastWithCanceled(auff, person);
        }

        /// <summary>
        /// Gets the headcount of an activity and work area.
        /// </summary>
        /// <param name="auff">The activity.</param>
        /// <param name="workArea">The work area.</param>
        /// <returns>Returns the headcount of an activity and work area.</returns>
        public int GetActivityWorkAreaSum(ts_DataAuff auff, ts_DataArbeitsbereich workArea)
        {
            IGrouping<ts_DataArbeitsbereich, ts_DataPersContractPerso> contracts =
                m_workAreaContracts.First(n => n.Key == workArea);

            int sum = 0;
            foreach (ts_DataPersContractPerso contract in contracts)
            {
                // A person counts at most once per contract, however many casts they have on the
                // activity. Casts without a contract count for every contract of the person, so a
                // person with two contracts in this work area can be counted twice.
                IList<ts_DataBesetzungData> cast = m_daten.GetCast(auff, contract.Vertrag.Person);
                if (cast != null && cast.Where(c => c.Contract == null || c.Contract == contract.Vertrag).Any(c => !c.IsCanceled && !c.IsCover))
                {
                    sum++;
                }
            }

            return sum;
        }

        /// <summary>
        /// Counts the amount of casts of a person for all activities, that have a common production performance reh.
        /// </summary>
        /// <param name="person">The person.</param>
        /// <param name="perfReh">The production performance reh.</param>
        /// <returns>Returns the amount of casts of a person for all activities, that have a common production performance reh.</returns>
        public double CountCastPerPerso(ts_DataPersonal person, Perf_Reh perfReh)
        {
            return m_daten.CountCastPerPerson(person, perfReh);
        }

        /// <summary>
        /// Deletes a particular cast for an activity and a person.
        /// </summary>
        /// <param name="auff">The activity.</param>
        /// <param name="person">The person.</param>
        /// <param name="cast">The cast to delete.</param>
        public void DeleteCast(ts_DataAuff auff, ts_DataPersonal person, ts_DataBesetzungData cast)
        {
            // Only the matrix list and the cast itself are changed; m_castDal still holds the
            // deleted cast, so the GetCastBy... and GetActivityCast queries keep returning it
            // until RefreshCast.
            IList<ts_DataBesetzungData> personCast = m_daten.GetCast(auff, person);

            // personCast is used without a null check, so the activity and person must already
            // hold cast in the matrix.
            personCast.Remove(cast);

            cast.Delete();
        }

        /// <summary>
        /// Gets all the cast of a person.
        /// </summary>
        /// <param name="person">The person.</param>
        /// <returns>Returns all the cast of a person.</returns>
        public IList<ts_DataBesetzungData> GetCast(ts_DataPersonal person)
        {
            return m_daten.GetPersonCast(person);
        }


        public ts_DataBesetzungStd[] GetBasicCast(ts_DataAuff auff)
        {
            // Read from the database on every call, not cached.
            return new ts_DataBesetzungStd_C(ts_evt.aktConnection, auff.Stueck, m_department.Gruppe).ToArray();
        }

        /// <summary>
        /// Adds a cast to the cast manager.
        /// </summary>
        /// <param name="auff">The activity.</param>
        /// <param name="person">The person.</param>
        /// <param name="cast">The cast to add.</param>
        public void AddCast(ts_DataAuff auff, ts_DataPersonal person, ts_DataBesetzungData cast)
        {
            // The cast is added only to the matrix, not to m_castDal, so queries built on
            // m_castDal do not see it until RefreshCast.
            m_daten.AddCast(auff, person, cast);
        }

        /// <summary>
        /// Deletes all casts of an activity and a person.
        /// </summary>
        /// <param name="auff">The activity.</param>
        /// <param name="person">The person.</param>
        public void DeleteAll(ts_DataAuff auff, ts_DataPersonal person, string historyNote = null)
        {
            // Nothing happens when the pair has no cast. Each cast is deleted through the cast
            // service with the optional history note, then the matrix cell is cleared.
            var castData = m_daten.GetCast(auff, person);
            if (castData != null)
            {
                castData.ForEach(a => m_castService.DeleteCast(a, historyNote));
                m_daten.Clear(auff, person);
            }
        }

        /// <summary>
        /// Gets a new cast for the given parameters.
        /// </summary>
        /// <returns>Returns a new cast for the given parameters.</returns>
        public ts_DataBesetzungData GetNew([NotNull]ts_DataAuff activity, [NotNull]ts_DataBesetzungStd role, [NotNull]ts_DataPersContractPerso contract, double? shiftCount = null)
        {
            // The person, person sort and contract all come from the given contract, so the new
            // cast is tied to that contract.
            return m_castService.CreateNewCast(activity, role, contract.Vertrag.Person, contract.PersSort, vertrag: contract.Vertrag, shiftCount: shiftCount);
        }
        #endregion

        /// <summary>
        /// Gets the cast grouped by person for the given person.
        /// </summary>
        /// <returns>Returns the cast grouped by person.</returns>
        public Dictionary<ts_DataPersonal, List<ts_DataBesetzungData>> GetCastByPerson(ts_DataPersonal person)
        {
            // Unlike GetCastByPersons, this reads from the matrix, so it reflects casts added or
            // deleted since loading.
            return new Dictionary<ts_DataPersonal, List<ts_DataBesetzungData>> { { person, m_daten.GetPersonCast(person).ToList() } };
        }

        /// <summary>
        /// Gets the cast grouped by the contract for the given contract.
        /// </summary>
        /// <returns>Returns the cast grouped by the contracts.</returns>
        public Dictionary<ts_DataPersContract, List<ts_DataBesetzungData>> GetCastByContract(ts_DataPersContract contract)
        {
            return new Dictionary<ts_DataPersContract, List<ts_DataBesetzungData>>() { { contract, m_daten.GetPersonCast(contract.Person).ToList() } };
        }

        /// <summary>
        /// Stands in for a work area with no contracts, so it can sit in the same list as the
        /// GroupBy results; it always enumerates as empty.
        /// </summary>
        private class EmptyGrouping<TKey, TElement> : IGrouping<TKey, TElement>
        {
            public EmptyGrouping(TKey key)
            {
                Key = key;
            }

            public IEnumerator<TElement> GetEnumerator()
            {
                return Enumerable.Empty<TElement>().GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public TKey Key { get; private set; }
        }
    }

    
}
