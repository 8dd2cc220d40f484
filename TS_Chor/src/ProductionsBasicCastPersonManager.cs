/*
 * Builds, for one season and department, a matrix of the department's contracts against
 * productions and fills it with first-cast standard assignments. The constructor does all loading
 * in order: cast entries of collective members over the season period, then their activities,
 * productions and production parts. It then derives each production's activity demands, loads
 * contracts deduplicated by person number, and finally queries standard casts for the parts' child
 * productions, adding those for department-owned roles to the matrix. The properties and
 * GetCastList only read what the constructor built.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Chor.CastByCollective;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Chor {
    public class ProductionsBasicCastPersonManager {
        private readonly ProductionsBasicCastPersonMatrix m_data;
        private readonly ts_DataDienstplanArten m_department;
        private readonly ts_DataSpielzeit m_season;
        private IEnumerable<IGrouping<ts_DataArbeitsbereich, ts_DataPersContract>> m_workAreaContracts;

        public ProductionsBasicCastPersonManager([NotNull] ts_DataSpielzeit season, [NotNull] ts_DataDienstplanArten department)
        {
            Requires.NotNull(season, "season");
            Requires.NotNull(department, "department");

            m_season = season;
            m_department = department;

            // Maps each collective person to their work areas; its keys limit which persons' cast
            // entries are loaded.
            var groupPersonenByWorkArea = CastByCollectiveManager.GetWorkareaByCollectiv(department);

            // Activities are not preloaded here, so they are loaded explicitly next, followed by
            // productions and their parts, which GetActivityDemands and the standard-cast filter
            // both read.
            var castList = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter { Period = Season.Period, Persons = groupPersonenByWorkArea.Keys, PreloadActivities = false });
            var activityList = castList.LoadActivities();
            var productionList = activityList.LoadStuecke(false);
            productionList.LoadParts();

            // Groups cast persons by activity, then those groups by the activity's production, so
            // demands can be looked up per production.
            var castGrouptByActivity = castList.GroupBy(q => q.Auff, q => q.Person).ToList();
            var castGrouptByActivityByProduction = castGrouptByActivity.GroupBy(q => q.Key.Stueck).ToDictionary(q => q.Key, q => q.ToList());

            // Get the needed WorkAreas of the Activities
            IList<ProductionWithActivityDemands> activityDemands = GetActivityDemands(productionList, castGrouptByActivityByProduction, groupPersonenByWorkArea);

            // Load all Person of the department
            IList<ts_DataPersContract> persons = GetPersons();

            // A person with several contracts keeps only the first one, so each person number
            // appears once in the matrix.
            var allPersons = persons.GroupBy(q=>q.PersNr).ToDictionary(q=>q.Key, q=>q.First());

            m_workAreaContracts = allPersons.Values.GroupBy(q => q.ContractPerso.Arbeitsbereich);

            // Productions are ordered by first performance date; those without performances carry
            // the default date and sort first.
            m_data = new ProductionsBasicCastPersonMatrix(allPersons.Values.ToList(), activityDemands.OrderBy(n => n.First));
            var stdSoli_C = new ts_DataBesetzungStdSoli_C(
                ts_evt.aktConnection, 
                new BasicCastFilter
                {
                    OwnerGroup = department.Gruppe,
                    Productions = productionList.SelectMany(n => n.ProductionParts).Select(n => n.ChildProduction),
                    OnlyFirstCast = true,
                    Persons = persons.Select(n => n.Person),
                    Season = season,
                });
            // Keys are role ids and each value is the grouping of standard casts for that role.
            var byRoleDictionary = stdSoli_C.GroupBy(n => n.RolleID).ToDictionary(q => q.Key);

            foreach (var production in m_data.Productions)
            {
                var prodRoles = production.Production.Roles;
                // Only roles owned by the department's group are filled, even though the standard
                // casts were already filtered by that group.
                foreach (var role in prodRoles.Where(n => n.OwnerGroup == department.Gruppe))
                {
                    IGrouping<int, ts_DataBesetzungStdSoli> groupBy;
                    if (byRoleDictionary.TryGetValue(role.Rolleid, out groupBy))
                    {
                        foreach (var soli in groupBy)
                        {
                            ts_DataPersContract pers;
                            // If the cast's person number is not among the loaded contracts, pers
                            // stays null and is passed to AddCast as null.
                            allPersons.TryGetValue(soli.PersNr1, out pers);
                            m_data.AddCast(production, pers, soli);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each production, gathers the activity groups of all its parts' child productions,
        /// then concatenates the work areas of each activity's cast members found in the collective
        /// map. Members missing from the map are skipped, and areas are not deduplicated: two
        /// members both in area A list A twice, which the Contains check in RehersalCountByWorkArea
        /// still counts once.
        /// </summary>
        private static IList<ProductionWithActivityDemands> GetActivityDemands(
            IEnumerable<ts_DataStueck> productions, 
            Dictionary<ts_DataStueck, List<IGrouping<ts_DataAuff, ts_DataPersonal>>> castGrouptByActivityByProduction,
            Dictionary<ts_DataPersonal, List<ts_DataArbeitsbereich>> collectivWorkareas)
        {
            // The capacity is only an initial size; one entry is added per production in the
            // input, not per dictionary key.
            IList<ProductionWithActivityDemands> activityDemands = new List<ProductionWithActivityDemands>(castGrouptByActivityByProduction.Count);

            foreach (var production in productions)
            {
                var castListList = new List<ActivityDemands>();
                var activtitys = new List<IGrouping<ts_DataAuff, ts_DataPersonal>>();
                foreach (var part in production.ProductionParts)
                {
                    List<IGrouping<ts_DataAuff, ts_DataPersonal>> list;
                    if (castGrouptByActivityByProduction.TryGetValue(part.ChildProduction, out list))
                    {
                        activtitys.AddRange(list);
                    }
                }
                foreach (var subacktiviys in activtitys)
                {
                    var workAreaDurchl = new List<ts_DataArbeitsbereich>();
                    foreach (var person in subacktiviys.Where(collectivWorkareas.ContainsKey))
                    {
                        workAreaDurchl.AddRange(collectivWorkareas[person]);
                    }
                    castListList.Add(new ActivityDemands(subacktiviys.Key, workAreaDurchl));
                }
                activityDemands.Add(new ProductionWithActivityDemands(production, castListList));
            }
            return activityDemands;
        }

        [NotNull]
        private IList<ts_DataPersContract> GetPersons() {
            // Contracts from non-main departments are included; the contract types are combined
            // into a single flag value inside one array element.
            var contractFilter = new ContractFilter
            {
                Department = m_department,
                Period = m_season.Period,
                OnlyMainDepartment = false,
                ContractTypeTypes = new[] { ts_DataPersContractType.ts_VArt.FIX | ts_DataPersContractType.ts_VArt.NEV | ts_DataPersContractType.ts_VArt.FREI | ts_DataPersContractType.ts_VArt.DM | ts_DataPersContractType.ts_VArt.SOLI | ts_DataPersContractType.ts_VArt.AZUBI | ts_DataPersContractType.ts_VArt.ZEIT }
            };
            var contractList = new ts_DataPersContract_C(ts_evt.aktConnection, contractFilter);
            // Persons and personnel contracts are loaded because Person feeds the standard-cast
            // filter and ContractPerso supplies the work area grouping.
            contractList.LoadPersonen();
            contractList.LoadPersoContract();

            return contractList;
        }

        public IList<ProductionWithActivityDemands> Productions {
            // Returns a fresh list on each call.
            get { return m_data.Productions.ToList(); }
        }

        public ts_DataDienstplanArten Department {
            get { return m_department; }
        }

        public ts_DataSpielzeit Season {
            get { return m_season; }
        }

        public IEnumerable<IGrouping<ts_DataArbeitsbereich, ts_DataPersContract>> WorkAreaContracts 
        {
            get { return m_workAreaContracts; }
        }

        /// <summary>
        /// Both arguments must be non-null; the lookup itself is done by the matrix.
        /// </summary>
        public IList<ts_DataBesetzungStdSoli> GetCastList(ProductionWithActivityDemands productionWith, ts_DataPersContract contract)
        {
            Requires.NotNull(contract, "contract");
            Requires.NotNull(productionWith, "productionWith");

            return m_data.GetCastList(productionWith, contract);
        }
    }
}
