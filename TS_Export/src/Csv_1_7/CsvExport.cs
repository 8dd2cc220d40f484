/*
 * Writes a fixed set of CSV files for one export period into the resolved export folder and
 * returns their paths. DoExport first loads seasons, productions and activities with their related
 * data. Most later files are derived in memory from those three collections, so they must be
 * loaded first. Other tables are queried directly from the connection or the basic cache. Person
 * IDs are gathered from casts, basic casts, job-yearbook contracts and web-flagged persons before
 * the persons file is written. Every file goes through WriteDataToFile with a builder that turns
 * each item into a header-matching record.
 */
namespace Jalbeno.Export.Csv_1_7
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Core;
    using Core.Export;
    using DataClasses;
    using DataClasses.Global;
    using DataClasses.Dispo;
    using DataClasses.Personal;
    using DataClasses.Plan;
    using DataClasses.Security;
    using Export.Csv;
    using Kent.Boogaart.KBCsv;
    using Framework.Tools;
    using Framework.Extensions;
    using Export.Forms;
    /// <summary>
    /// Class CsvExport
    /// <since>15.0.72.0</since>
    /// </summary>
    [ExportPage(typeof(ctrlGeneralSettings), 0)]
    public class CsvExport : CsvActivityExportBase
    {
        #region public Properties

        /// <summary>
        /// Gets the version of the export format.
        /// </summary>
        public override string Version
        {
            get { return "1.7"; }
        }

        /// <summary>
        /// Gets the revision of the export format.
        /// </summary>
        public override string Revision
        {
            get { return "1"; }
        }

        /// <summary>
        /// Gets a value indicating whether UTF-8 is supported.
        /// </summary>
        public override bool SupportsUtf8
        {
            get { return true; }
        }

        #endregion

        #region public Methods

        /// <summary>
        /// Export the activities to csv files.
        /// <since>15.0.72.0</since>
        /// </summary>
        /// <param name="settings">Settings.</param>
        /// <returns>Export result.</returns>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            // The encoding is resolved once, and every file below is written with it.
            var encoding = ExportHelper.GetFileEncoding(settings, this);
            List<string> exportedFiles = new List<string>();

            // CreateDirectory also creates any missing parent folders, so the CsvWriter calls
            // below can open their target files.
            string fileExportPath = settings.GetResolvedExportPath();
            if (!Directory.Exists(fileExportPath))
            {
                Directory.CreateDirectory(fileExportPath);
            }

            var exportPeriod = settings.ExportPeriod;

            // export Seasons
            var seasons = GetSeasonsData(exportPeriod).ToList();
            string filePath = Path.Combine(fileExportPath, "seasons.csv");
            // The seasons list is materialized and kept because it is reused later for season
            // subscriptions, the basic cast filter and season productions.
            this.WriteDataToFile(seasons, new SeasonDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export productions
            var productions = GetProductionsData(exportPeriod);
            // productions already has its details loaded by GetProductionsData. It is enumerated
            // again for production parts, roles and season productions.
            filePath = Path.Combine(fileExportPath, "productions.csv");
            WriteDataToFile(productions, new ProductionDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export production parts
            IEnumerable<ts_DataStueckeTeil> productionParts = productions.SelectMany(p => p.ProductionParts.Where(n => !n.IsItself).OrderBy(n => n.ParentProductionId));
            filePath = Path.Combine(fileExportPath, "productionparts.csv");
            WriteDataToFile(productionParts, new ProductionPartDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export activities
            var activities = GetActivityData(exportPeriod);
            // activities comes back with subscriptions, details, press texts, productions and cast
            // report loaded. Press releases, activity subscriptions, stages and casts are all
            // derived from it without further loading here.
            filePath = Path.Combine(fileExportPath, "activities.csv");
            WriteDataToFile(activities, new ActivityDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export press reles
            filePath = Path.Combine(fileExportPath, "pressreleases.csv");
            // Only activities that have a press text not marked NotInPress contribute, and each
            // contributes its own press text object.
            IEnumerable<ts_DataPressetext> pressReleases = activities
                .Where(activity => activity.Pressetext != null && activity.Pressetext.NotInPress == false)
                .Select(activity => activity.Pressetext);
            WriteDataToFile(pressReleases, new PressReleasesDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export activity subscriptions
            filePath = Path.Combine(fileExportPath, "activitysubscriptions.csv");
            // The subscriptions of all activities are flattened into one sequence, so an activity
            // without subscriptions adds no rows.
            IEnumerable<ts_DataAbo_Auff> activitySubscriptions = activities.SelectMany(activity => activity.Subscriptions, (activity, subscription) => subscription);
            WriteDataToFile(activitySubscriptions, new ActivitySubscriptionDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export price groups
            var priceGroups = new ts_DataPreise_C(ts_evt.aktConnection, exportPeriod.Start, exportPeriod.End);
            // Price groups are queried by the start and end of the export period rather than
            // derived from the loaded activities.
            filePath = Path.Combine(fileExportPath, "pricegroups.csv");
            this.WriteDataToFile(priceGroups, new PriceGroupsDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export genres
            var genres = ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.Genre).Where(n => n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Production));
            // Genres come from the basic cache and are kept only when their WorkTyp carries the
            // Production flag.
            filePath = Path.Combine(fileExportPath, "genres.csv");
            this.WriteDataToFile(genres, new GenreDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export branches
            var branches = new ts_DataSparte_C(ts_evt.aktConnection, false);
            filePath = Path.Combine(fileExportPath, "branches.csv");
            this.WriteDataToFile(branches, new BranchDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export stages
            var stages = activities.Select(n => n.Buehne).Distinct();
            // Stages are the distinct Buehne values of the exported activities, so a stage with no
            // activity in the period is not written.
            filePath = Path.Combine(fileExportPath, "stages.csv");
            this.WriteDataToFile(stages, new StageDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export subscriptions
            var subscriptions = new ts_DataAbo_C(ts_evt.aktConnection);
            // Unlike most tables above, subscriptions are loaded without any period argument.
            filePath = Path.Combine(fileExportPath, "subscriptions.csv");
            this.WriteDataToFile(subscriptions, new SubscriptionsDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export season subscriptions
            var seasonSubscriptions = new ts_DataAboSpz_C(ts_evt.aktConnection, seasons);
            // Season subscriptions are limited to the seasons list loaded at the start.
            filePath = Path.Combine(fileExportPath, "seasonsubscriptions.csv");
            this.WriteDataToFile(seasonSubscriptions, new SeasonSubscriptionsDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export Casts
            filePath = Path.Combine(fileExportPath, "casts.csv");
            // Casts use their own CastExportPeriod, which can differ from the general export
            // period.
            var castPeriod = settings.CastExportPeriod;
            // A cast row is kept only if it is not locked, is marked Publish, and its Datum falls
            // inside the cast period. The list is materialized because it is used again for person
            // IDs.
            var casts = activities.GetBesetzungRapport(true, false).Where(c => !c.Gesperrt && c.Publish && castPeriod.ContainsDate(c.Datum, false)).ToList();
            this.WriteDataToFile(casts, new CastDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export role categories
            var roleLeaders = new ts_DataRolleLeitung_C(ts_evt.aktConnection).Where(r => r.RollenLtgID >= 0);
            // Role categories with a negative RollenLtgID are excluded.
            filePath = Path.Combine(fileExportPath, "rolecategories.csv");
            this.WriteDataToFile(roleLeaders, new RoleCategoryDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export Activity categories
            var auffTypen = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityTyp).Where(a => a.IsPublic);
            // Only activity types marked IsPublic are exported.
            filePath = Path.Combine(fileExportPath, "activitycategories.csv");
            this.WriteDataToFile(auffTypen, new ActivityCategoryDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export contact categories
            var pkKategorien = new ts_DataContactCategory_C(ts_evt.aktConnection, false);
            filePath = Path.Combine(fileExportPath, "contactcategories.csv");
            this.WriteDataToFile(pkKategorien, new ContactCategoriesDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export roles
            filePath = Path.Combine(fileExportPath, "roles.csv");
            // Only published roles of the exported productions are written. The list is kept
            // because it also restricts the basic casts below.
            var roles = productions.SelectMany(production => production.Roles, (production, role) => new { production, role }).Where(a => a.role.Publish).Select(a => a.role).ToList();
            this.WriteDataToFile(roles, new RoleDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export basic casts
            filePath = Path.Combine(fileExportPath, "basiccasts.csv");
            // Basic casts are restricted to the exported roles and the seasons of the export
            // period.
            var basicCastsFilter = new BasicCastFilter
            {
                Roles = roles,
                Seasons = seasons
            };
            // Locked basic casts are dropped. The list is materialized because its person numbers
            // feed the persons file.
            var basicCasts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, basicCastsFilter).Where(bc => !bc.Gesperrt).ToList();
            this.WriteDataToFile(basicCasts, new BasicCastDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export BJB departments
            filePath = Path.Combine(fileExportPath, "bjbdepartments.csv");
            var bjbDepartments = new ts_DataBuehnenJahrbuchDepartment_C(ts_evt.aktConnection, false);
            this.WriteDataToFile(bjbDepartments, new BuehnenJahrbuchDepartmentDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export BJB subdivisions
            filePath = Path.Combine(fileExportPath, "bjbsubdevisions.csv");
            var bjbSubdivision = new ts_DataBuehnenJahrbuchSubdivision_C(ts_evt.aktConnection, false);
            this.WriteDataToFile(bjbSubdivision, new BuehnenJahrbuchSubdivisionDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export BJB functions
            filePath = Path.Combine(fileExportPath, "bjbfunctions.csv");
            var bjbFunctions = new ts_DataBuehnenJahrbuchFunction_C(ts_evt.aktConnection, false);
            this.WriteDataToFile(bjbFunctions, new BuehnenJahrbuchFunctionDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export BJB forms
            filePath = Path.Combine(fileExportPath, "bjbforms.csv");
            var bjbForms = new ts_DataBuehnenJahrbuchForm_C(ts_evt.aktConnection, false);
            this.WriteDataToFile(bjbForms, new BuehnenJahrbuchFormDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export BJB persons functions
            filePath = Path.Combine(fileExportPath, "bjbpersonsfunctions.csv");
            // Contracts are restricted to persons rather than companies, active persons only,
            // within the export period.
            var contractsFilter = new ContractFilter
            {
                CompanyOrPerson = PersonFilter.CompanyPerson.OnlyPersonen,
                Period = exportPeriod,
                ActiveInactiveFilter = FilterActiveInactivePersons.OnlyActive
            };
            var contracts = new ts_DataPersContract_C(ts_evt.aktConnection, contractsFilter);
            // Only contracts with a BJBAufgabeNr are written, and only their persons enter the
            // person ID set.
            var bjbContracts = contracts.Where(c => c.BJBAufgabeNr.HasValue).ToList();
            this.WriteDataToFile(bjbContracts, new BuehnenJahrbuchPersonsFunctionsDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export persons with web flag
            var persPresseFilter = new PersPresseFilter
            {
                InWeb = true
            };
            // Persons flagged InWeb are exported even when they appear in no cast or contract.
            var personsWithWebFlag = new ts_DataPersPresse_C(ts_evt.aktConnection, persPresseFilter);

            // Person IDs must be collected after casts, basic casts and contracts are final,
            // because those lists decide which persons are loaded.
            int[] personIds = GetPersonIds(casts, basicCasts, bjbContracts, personsWithWebFlag);

            // Full person records are loaded by ID only here, so the persons file holds exactly
            // the collected IDs that the query finds.
            var fullPersonData = GetPersons(personIds);
            filePath = Path.Combine(fileExportPath, "persons.csv");
            this.WriteDataToFile(fullPersonData, new PersonDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            //export sale states for activities
            var saleStates = new ts_DataVKStatus_C(ts_evt.aktConnection, true);
            filePath = Path.Combine(fileExportPath, "salestates.csv");
            this.WriteDataToFile(saleStates, new SaleStateDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export season productions
            var seasonProductions = GetSeasonProductions(productions, seasons);
            // Season productions are limited to links between the exported productions and the
            // exported seasons.
            filePath = Path.Combine(fileExportPath, "seasonproductions.csv");
            this.WriteDataToFile(seasonProductions, new SeasonProductionDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // export module groups (not specific based on Settings.ExportPeriod)
            var moduleGroups = GetModuleGroups();
            filePath = Path.Combine(fileExportPath, "modulegroups.csv");
            this.WriteDataToFile(moduleGroups, new ModuleGroupDataBuilder(), filePath, encoding);
            exportedFiles.Add(filePath);

            // The returned paths follow the order in which the files were written.
            return new ExportResult() { ExportedFiles = exportedFiles.ToArray() };
        }

        private IEnumerable<ts_DataGroup> GetModuleGroups()
        {
            // All module groups are loaded without any period restriction.
            return new ts_DataGroup_C(ts_evt.aktConnection, true);
        }

        private static IEnumerable<ts_DataStueckeSpielzeit> GetSeasonProductions(IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataSpielzeit> seasons)
        {
            // A HashSet of the production SNr values gives constant-time lookups when filtering
            // the season-production links.
            HashSet<int> productionsLookup = new HashSet<int>(productions.Select(p => p.SNr));

            // The Where is lazy and is evaluated only when WriteDataToFile materializes it. For
            // example, with productions 10 and 12 exported, a link for production 11 in one of the
            // seasons is skipped.
            return new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, seasons).Where(ps => productionsLookup.Contains(ps.ProductionId));
        }
        /// <summary>
        /// Writes the data to file.
        /// </summary>
        /// <typeparam name="TData">Data type.</typeparam>
        /// <typeparam name="TBuilder">Builder type.</typeparam>
        /// <param name="data">Data.</param>
        /// <param name="dataBuilder">The data builder.</param>
        /// <param name="targetFile">The target file.</param>
        /// <param name="encoding">The encoding.</param>
        /// <since>15.0.88.0</since>
        private void WriteDataToFile<TData, TBuilder>(IEnumerable<TData> data, TBuilder dataBuilder, string targetFile, Encoding encoding) where TBuilder : CsvDataBuilder<TData>
        {
            // The data is materialized once so the total count is known for progress reporting.
            // Lazy sequences such as the press release query are evaluated exactly here.
            List<TData> dataList = data.ToList();

            int objectCount = dataList.Count;
            int objectCountDone = 0;
            // Progress starts at 0 of N. With three items the calls are 0/3, 1/3, 2/3, 3/3, and
            // each step is reported just before its record is written.
            this.ReportProgress(objectCountDone, objectCount);

            //Within this method the header and also the data were written.
            using (var csvWrite = new CsvWriter(targetFile, encoding))
            {
                // AlwaysDelimit makes the writer put delimiters around every value, not only
                // around values that need them.
                csvWrite.AlwaysDelimit = true;
                // The header is written even when the list is empty, so an empty table still
                // produces a file with one header line.
                csvWrite.WriteHeaderRecord(dataBuilder.GetHeader());

                foreach (TData item in dataList)
                {
                    this.ReportProgress(++objectCountDone, objectCount);

                    csvWrite.WriteDataRecord(dataBuilder.GetData(item));
                }
            }
        }

        /// <summary>
        /// Gets the persons for the specified predicate.
        /// </summary>
        /// <param name="personIds">The person ids.</param>
        /// <returns>A list with all persons for the specified <paramref name="personIds"/>.</returns>
        /// <since>15.0.90.0</since>
        private static IList<ts_DataPersonal> GetPersons(IEnumerable<int> personIds)
        {
            // The IDs are joined into one comma-separated string with duplicates and empty entries
            // removed. For example, 5, 7, 5 gives "5,7". That string is the filter condition
            // passed to PersonFilter.
            string where = personIds.JoinToString(",", p => p.ToString(), JoinToStringOptions.DistinctValues | JoinToStringOptions.RemoveEmptyEntries);

            // PreLoad is set on the filter so the person records come with their related data for
            // PersonDataBuilder.
            return new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter(where) { PreLoad = true });
        }

        private static int[] GetPersonIds(IEnumerable<ts_DataBesetzung> casts, IEnumerable<ts_DataBesetzungStdSoli> basicCasts, List<ts_DataPersContract> bjbContracts, IEnumerable<ts_DataPersPresse> personsWithWebFlag)
        {
            IEnumerable<int> bjbPersonIds = bjbContracts.Select(contract => contract.PersNr);
            IEnumerable<int> castPersonIds = casts.Select(cast => cast.PersNr);
            // Each basic cast contributes all four person slots, PersNr1 to PersNr4, taken as they
            // are whatever their value.
            IEnumerable<int> basicCastPersonIds = basicCasts.SelectMany(soli => new[] { soli.PersNr1, soli.PersNr2, soli.PersNr3, soli.PersNr4 }, (soli, person) => person);

            // Union removes duplicates and keeps the first occurrence in order, so cast persons
            // come first, then basic cast, contract and web-flagged persons. For example, casts
            // {3,4} and contracts {4,9} give 3, 4, 9.
            return castPersonIds.Union(basicCastPersonIds).Union(bjbPersonIds).Union(personsWithWebFlag.Select(p => p.PNr)).ToArray();
        }

        /// <summary>
        /// Obtains and returns the seasons overlapping the period.
        /// </summary>
        /// <param name="period">The period.</param>
        /// <returns>The seasons.</returns>
        /// <since>14.0.7</since>
        private static IEnumerable<ts_DataSpielzeit> GetSeasonsData(Zeitraum period)
        {
            // Returns the seasons that overlap the given period.
            return ts_DataSpielzeit_C.GetOverlappingSeasons(period);
        }

        /// <summary>
        /// ts_DataStueck_C GetData.
        /// </summary>
        /// <param name="period">The period to load for.</param>
        /// <returns>ts_DataStueck_C.</returns>
        /// <since>15.0.110.0</since>
        private static ts_DataStueck_C GetProductionsData(Zeitraum period)
        {
            // The overlapping seasons are queried again here rather than taken from the list
            // loaded in DoExport.
            var seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(period);

            // Inactive productions are included, and NoRehearsalSeason is set on the filter.
            ProductionFilter productionFilter = new ProductionFilter
            {
                Seasons = seasons,
                WithInactive = true,
                NoRehearsalSeason = true
            };

            var productions = new ts_DataStueck_C(ts_evt.aktConnection, productionFilter);

            // Details are loaded because DoExport reads ProductionParts and Roles from each
            // production.
            productions.LoadStueckeDetails();

            return productions;
        }

        /// <summary>
        /// Gets the activity data.
        /// </summary>
        /// <returns>ts_DataAuff_C.</returns>
        /// <since>15.0.74.0</since>
        private static ts_DataAuff_C GetActivityData(Zeitraum period)
        {
            // Activities of all base categories in the period are loaded, excluding canceled and
            // locked ones.
            ts_DataAuff_C data = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period)
            {
                BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.All,
                WithCanceled = false,
                WithLocked = false
            });

            // Subscriptions, details, press texts, productions and the cast report are loaded up
            // front because DoExport reads each of them.
            data.LoadAbo();
            data.LoadAuffDetails();
            data.LoadPressetext();
            data.LoadStuecke(true);
            // The arguments (true, false) match those DoExport passes to GetBesetzungRapport when
            // it builds the casts file.
            data.LoadBesetzungRapport(true, false);

            return data;
        }
        #endregion
    }
}
