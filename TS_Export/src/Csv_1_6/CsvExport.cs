/*
 * Exports planning data for one period as a set of CSV files in the resolved export folder, one
 * file per kind of record, and returns the paths it wrote. DoExport first loads seasons,
 * productions and activities, then derives several later files from them in memory: production
 * parts, press releases, activity subscriptions, stages, casts, roles and season productions.
 * Because of this the loading steps must run before the files that depend on them. Person IDs are
 * gathered from casts, basic casts, contracts with a BJB task and press persons flagged for the
 * web, and then loaded in one query. Every file goes through WriteDataToFile, which writes the
 * builder's header and one record per item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Jalbeno.Core.Export;
using Jalbeno.Export.Csv;
using Kent.Boogaart.KBCsv;
using Jalbeno.Export.Forms;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Export.Csv_1_6 {
    [ExportPage(typeof(ctrlGeneralSettings))]
    public class CsvExport : CsvActivityExportBase {
        /// <summary>
        /// Identity this exporter reports for its CSV format; IsObsolete returns true for this
        /// version.
        /// </summary>
        public override string Version { get { return "1.6"; } }
        public override string Revision { get { return "2"; } }
        public override bool IsObsolete { get { return true; } }

        /// <summary>
        /// Files are written one after another in a fixed order, and exportedFiles grows as each
        /// one is done. If a step throws, the files already written stay on disk and no
        /// ExportResult is returned.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings) {
            List<string> exportedFiles = new List<string>();
            string exportPath = settings.GetResolvedExportPath();
            // Directory.CreateDirectory also creates any missing parent folders, so a nested
            // export path needs no further setup.
            if (!Directory.Exists(exportPath))
                Directory.CreateDirectory(exportPath);

            // Ermitteln der zu exportierenden Zeiträume
            Zeitraum productionsPeriod = settings.ExportPeriod;

            // Seasons
            List<ts_DataSpielzeit> seasons = GetSeasonsData(productionsPeriod).ToList();
            string seasonsFile = Path.Combine(exportPath, "seasons.csv");
            // seasons is turned into a list because it is used again later for season
            // subscriptions, the basic cast filter and season productions.
            WriteDataToFile(seasons, new SeasonDataBuilder(), seasonsFile);
            exportedFiles.Add(seasonsFile);

            // Productions
            ts_DataStueck_C productions = GetProductionsData(productionsPeriod);
            string productionsFile = Path.Combine(exportPath, "productions.csv");
            // Productions are selected through the seasons that GetProductionsData finds for the
            // period, not by the period's dates directly.
            WriteDataToFile(productions, new ProductionDataBuilder(), productionsFile);
            exportedFiles.Add(productionsFile);

            // Production parts
            var productionParts = productions.SelectMany(p => p.ProductionParts.Where(n => !n.IsItself).OrderBy(n => n.ParentProductionId));
            // Parts flagged IsItself are skipped, and each production's parts are sorted by
            // ParentProductionId. The overall order still follows the order of productions.
            string productionPartsFile = Path.Combine(exportPath, "productionparts.csv");
            WriteDataToFile(productionParts, new ProductionPartDataBuilder(), productionPartsFile);
            exportedFiles.Add(productionPartsFile);

            // Activities
            ts_DataAuff_C activities = GetActivityData(productionsPeriod);
            string activitiesFile = Path.Combine(exportPath, "activities.csv");
            WriteDataToFile(activities, new ActivityDataBuilder(), activitiesFile);
            exportedFiles.Add(activitiesFile);

            // PressReleases
            string pressReleasesFile = Path.Combine(exportPath, "pressreleases.csv");
            // Only activities that have a press text not marked NotInPress add a row. The query is
            // lazy and runs when WriteDataToFile lists it.
            var pressReleases = activities.Where(activity => activity.Pressetext != null && !activity.Pressetext.NotInPress).Select(activity => activity.Pressetext);
            WriteDataToFile(pressReleases, new PressReleasesDataBuilder(), pressReleasesFile);
            exportedFiles.Add(pressReleasesFile);


            // ActivitySubscriptions
            string activitySubscriptionFile = Path.Combine(exportPath, "activitysubscriptions.csv");
            // One row per activity and subscription pair; a subscription linked to several
            // activities appears once for each of them, since no Distinct is applied.
            var activitySubscriptions = activities.SelectMany(activity => activity.Subscriptions, (activity, subscription) => subscription);
            WriteDataToFile(activitySubscriptions, new ActivitySubscriptionDataBuilder(), activitySubscriptionFile);
            exportedFiles.Add(activitySubscriptionFile);

            // PriceGroups
            ts_DataPreise_C pricegroups = new ts_DataPreise_C(ts_evt.aktConnection, productionsPeriod.Start, productionsPeriod.End);
            // Price groups are loaded by the start and end of the production period rather than by
            // season.
            string pricegroupsFile = Path.Combine(exportPath, "pricegroups.csv");
            WriteDataToFile(pricegroups, new PriceGroupsDataBuilder(), pricegroupsFile);
            exportedFiles.Add(pricegroupsFile);

            // Genres
            var genres = ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.Types).Where(n => n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Production));
            // Only types whose WorkTyp carries the Production flag are exported as genres.
            string genresFile = Path.Combine(exportPath, "genres.csv");
            this.WriteDataToFile(genres, new GenreDataBuilder(), genresFile);
            exportedFiles.Add(genresFile);

            // Branches
            ts_DataSparte_C branches = new ts_DataSparte_C(ts_evt.aktConnection);
            string branchesFile = Path.Combine(exportPath, "branches.csv");
            this.WriteDataToFile(branches, new BranchDataBuilder(), branchesFile);
            exportedFiles.Add(branchesFile);

            // Stages
            var stages = activities.Select(n => n.Buehne).Distinct();
            // Stages come only from the exported activities. Distinct compares them with the stage
            // type's default equality comparer.
            string stagesFile = Path.Combine(exportPath, "stages.csv");
            this.WriteDataToFile(stages, new StageDataBuilder(), stagesFile);
            exportedFiles.Add(stagesFile);

            // Subscriptions
            ts_DataAbo_C subscriptions = new ts_DataAbo_C(ts_evt.aktConnection);
            // Subscriptions and, below, branches and the BJB tables are loaded with no period or
            // season filter.
            string subscriptionsFile = Path.Combine(exportPath, "subscriptions.csv");
            WriteDataToFile(subscriptions, new SubscriptionsDataBuilder(), subscriptionsFile);
            exportedFiles.Add(subscriptionsFile);

            // SeasonSubscriptions
            ts_DataAboSpz_C seasonSubscriptions = new ts_DataAboSpz_C(ts_evt.aktConnection, seasons);
            // Season subscriptions are limited to the seasons list built at the start.
            string seasonSubscriptionFile = Path.Combine(exportPath, "seasonsubscriptions.csv");
            WriteDataToFile(seasonSubscriptions, new SeasonSubscriptionsDataBuilder(), seasonSubscriptionFile);
            exportedFiles.Add(seasonSubscriptionFile);

            // Besetzungen
            string castsFile = Path.Combine(exportPath, "casts.csv");
            // Casts use their own CastExportPeriod, which can differ from the production period
            // used to choose the activities.
            Zeitraum castPeriod = settings.CastExportPeriod;
            // Keeps cast entries that are not locked, are published and fall on a date inside
            // castPeriod. The result is a list because GetPersonIds reads it again.
            var casts = activities.GetBesetzungRapport(true, false).Where(c => !c.Gesperrt && c.Publish && castPeriod.ContainsDate(c.Datum)).ToList();
            WriteDataToFile(casts, new CastDataBuilder(), castsFile);
            exportedFiles.Add(castsFile);

            // RoleCategories
            var roleCategories = new ts_DataRolleLeitung_C(ts_evt.aktConnection).Where(r => r.RollenLtgID >= 0);
            // Only role categories with RollenLtgID of zero or more are written.
            string roleCategoriesFile = Path.Combine(exportPath, "rolecategories.csv");
            WriteDataToFile(roleCategories, new RoleCategoryDataBuilder(), roleCategoriesFile);
            exportedFiles.Add(roleCategoriesFile);

            // ActivityCategories
            var activityCategories = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.AuffTyp).Where(a => a.IsPublic);
            string activityCategoriesFile = Path.Combine(exportPath, "activitycategories.csv");
            WriteDataToFile(activityCategories, new ActivityCategoryDataBuilder(), activityCategoriesFile);
            exportedFiles.Add(activityCategoriesFile);

            // ContactCategories
            ts_DataContactCategory_C contactCategories = new ts_DataContactCategory_C(ts_evt.aktConnection, false);
            string contactCategoriesFile = Path.Combine(exportPath, "contactcategories.csv");
            this.WriteDataToFile(contactCategories, new ContactCategoriesDataBuilder(), contactCategoriesFile);
            exportedFiles.Add(contactCategoriesFile);

            // Roles
            var roleFile = Path.Combine(exportPath, "roles.csv");
            // Production and role are paired, but only role.Publish is tested, so the production
            // is dropped again. The list is reused in the basic cast filter.
            var roles = productions.SelectMany(production => production.Roles, (production, role) => new {
                production,
                role
            })
                .Where(a => a.role.Publish)
                .Select(a => a.role)
                .ToList();
            WriteDataToFile(roles, new RoleDataBuilder(), roleFile);
            exportedFiles.Add(roleFile);

            // BasicCasts
            var basicCastsFile = Path.Combine(exportPath, "basiccasts.csv");
            // Basic casts are limited to the published roles and the exported seasons. Locked
            // entries are removed after loading.
            var basicCastFilter = new BasicCastFilter() { Roles = roles, Seasons = seasons };
            var basicCasts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, basicCastFilter).Where(bc => !bc.Gesperrt).ToList();
            WriteDataToFile(basicCasts, new BasicCastDataBuilder(), basicCastsFile);
            exportedFiles.Add(basicCastsFile);

            // BJBDepartments
            var bjbDepartmentFile = Path.Combine(exportPath, "bjbdepartments.csv");
            ts_DataBuehnenJahrbuchDepartment_C bjbDepartments = new ts_DataBuehnenJahrbuchDepartment_C(ts_evt.aktConnection);
            this.WriteDataToFile(bjbDepartments, new BuehnenJahrbuchDepartmentDataBuilder(), bjbDepartmentFile);
            exportedFiles.Add(bjbDepartmentFile);

            // BJBSubdeviations
            var bjbSubdivisionFile = Path.Combine(exportPath, "bjbsubdevisions.csv");
            ts_DataBuehnenJahrbuchSubdivision_C bjbSubdivisions = new ts_DataBuehnenJahrbuchSubdivision_C(ts_evt.aktConnection);
            this.WriteDataToFile(bjbSubdivisions, new BuehnenJahrbuchSubdivisionDataBuilder(), bjbSubdivisionFile);
            exportedFiles.Add(bjbSubdivisionFile);

            // BJBFunctions
            var bjbFunctionFile = Path.Combine(exportPath, "bjbfunctions.csv");
            ts_DataBuehnenJahrbuchFunction_C bjbFunctions = new ts_DataBuehnenJahrbuchFunction_C(ts_evt.aktConnection);
            this.WriteDataToFile(bjbFunctions, new BuehnenJahrbuchFunctionDataBuilder(), bjbFunctionFile);
            exportedFiles.Add(bjbFunctionFile);

            // BJBForms
            var bjbFormFile = Path.Combine(exportPath, "bjbforms.csv");
            ts_DataBuehnenJahrbuchForm_C bjbForms = new ts_DataBuehnenJahrbuchForm_C(ts_evt.aktConnection);
            this.WriteDataToFile(bjbForms, new BuehnenJahrbuchFormDataBuilder(), bjbFormFile);
            exportedFiles.Add(bjbFormFile);

            // BJBAufgaben
            ContractFilter filter = new ContractFilter {
                CompanyOrPerson = Jalbeno.DataClasses.Personal.PersonFilter.CompanyPerson.Person,
                Period = productionsPeriod,
                ActiveInactiveFilter = FilterActiveInactivePersons.Both
            };

            // Contracts of persons, not companies, within the production period, whether the
            // person is active or not. Only contracts with a BJBAufgabeNr go to the file and to
            // the person IDs.
            ts_DataPersContract_C bjbContracts = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
            var bjbTasks = bjbContracts.Where(c => c.BJBAufgabeNr.HasValue).ToList();
            var bjbTasksFile = Path.Combine(exportPath, "bjbpersonsfunctions.csv");
            WriteDataToFile(bjbTasks, new BuehnenJahrbuchPersonsFunctionsDataBuilder(), bjbTasksFile);
            exportedFiles.Add(bjbTasksFile);

            // Personen
            ts_DataPersPresse_C personsWithWebFlag =
                new ts_DataPersPresse_C(ts_evt.aktConnection, new DataClasses.Personal.PersPresseFilter { InWeb = true });

            // Persons must be gathered after casts, basic casts and BJB tasks exist, since their
            // IDs decide which persons are exported.
            var personIds = GetPersonIds(casts, basicCasts, bjbTasks, personsWithWebFlag);

            var persons = GetPersons(personIds);
            string personFile = Path.Combine(exportPath, "persons.csv");
            WriteDataToFile(persons, new PersonDataBuilder(), personFile);
            exportedFiles.Add(personFile);

            // SalesStates
            ts_DataVKStatus_C salesStates = new ts_DataVKStatus_C(ts_evt.aktConnection, true);
            // The file name is written exactly as salestates.csv.
            string salesStateFile = Path.Combine(exportPath, "salestates.csv");
            WriteDataToFile(salesStates, new SaleStateDataBuilder(), salesStateFile);
            exportedFiles.Add(salesStateFile);

            // Season Productions
            var seasonProductions = GetSeasonProductions(productions, seasons);
            // Season productions need both the productions and the seasons, so they come after
            // both are loaded.
            string seasonProductionFile = Path.Combine(exportPath, "seasonproductions.csv");
            WriteDataToFile(seasonProductions, new SeasonProductionDataBuilder(), seasonProductionFile);
            exportedFiles.Add(seasonProductionFile);

            // Modulegruppen einlesen
            IEnumerable<ts_DataGroup> moduleGroups = GetModuleGroups();
            string moduleGroupFile = Path.Combine(exportPath, "modulegroups.csv");
            WriteDataToFile(moduleGroups, new ModuleGroupDataBuilder(), moduleGroupFile);
            exportedFiles.Add(moduleGroupFile);

            // ExportedFiles lists the paths in the order the files were written.
            ExportResult result = new ExportResult { ExportedFiles = exportedFiles.ToArray() };
            return result;
        }

        private IEnumerable<ts_DataGroup> GetModuleGroups() {
            // Returned as the full collection built with the flag true; DoExport writes every
            // item.
            var moduleGroups = new ts_DataGroup_C(ts_evt.aktConnection, true);
            return moduleGroups;
        }

        /// <summary>
        /// The HashSet makes each lookup quick. For example, with exported productions SNr 5 and 9,
        /// a season link with ProductionId 7 is dropped, while links for 5 or 9 are kept.
        /// </summary>
        private static IEnumerable<ts_DataStueckeSpielzeit> GetSeasonProductions(IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataSpielzeit> seasons) {
            HashSet<int> productionsLookup = new HashSet<int>(productions.Select(p => p.SNr));
            return new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, seasons).Where(ps => productionsLookup.Contains(ps.ProductionId));
        }

        /// <summary>
        /// Shared writer used for every CSV file: the builder supplies the header columns and one
        /// record per item.
        /// </summary>
        private void WriteDataToFile<TData, TBuilder>(IEnumerable<TData> data, TBuilder dataBuilder, string targetFile)
            where TBuilder : CsvDataBuilder<TData> {
            // Listing the data first fixes the total for progress reporting, and it makes lazy
            // queries such as press releases run once, before the file is opened.
            var dataList = data.ToList();
            int countTotal = dataList.Count;
            int currentCount = 0;
            // Progress starts at 0 of total and is raised before each record is written. With 3
            // items the reports are 0/3, 1/3, 2/3 and 3/3. With no items the file holds only the
            // header and the one report is 0/0.
            this.ReportProgress(currentCount, countTotal);

            // AlwaysDelimit makes KBCsv quote every value. The using block closes the writer even
            // when a builder throws partway through.
            using (CsvWriter writer = new CsvWriter(targetFile) { AlwaysDelimit = true }) {
                writer.WriteHeaderRecord(dataBuilder.GetHeader());
                foreach (TData item in dataList) {
                    this.ReportProgress(++currentCount, countTotal);
                    writer.WriteDataRecord(dataBuilder.GetData(item));
                }
            }
        }

        private static IList<ts_DataPersonal> GetPersons(IEnumerable<int> personIds) {
            // Builds a comma-separated ID list; for IDs 12, 40 and 7 the text is "12,40,7".
            string personIdsString = personIds.JoinToString(",", p => p.ToString()); // personIds als string zsgsetzen
            // All persons are fetched in a single query through the filter built from the ID text,
            // with PreLoad set.
            var persons = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter(personIdsString) { PreLoad = true }); // Personen aus der Datenbank holen
            return persons;
        }

        /// <summary>
        /// Combines person numbers from all four sources into one array for GetPersons.
        /// </summary>
        private static int[] GetPersonIds(IEnumerable<ts_DataBesetzung> casts, IEnumerable<ts_DataBesetzungStdSoli> basicCasts, List<ts_DataPersContract> bjbContracts, IEnumerable<ts_DataPersPresse> personsWithWebFlag) {
            IEnumerable<int> personIds0 = bjbContracts.Select(contract => contract.PersNr);
            IEnumerable<int> personIds1 = casts.Select(cast => cast.PersNr);
            IEnumerable<int> personIds2 =
                basicCasts.SelectMany(soli => new[] { soli.PersNr1, soli.PersNr2, soli.PersNr3, soli.PersNr4 }, (soli, person) => person);
            // Union drops duplicates and keeps the first-seen order: casts, then basic casts,
            // contracts and web persons. For example, casts 3 and 5, a basic cast with 5, 8, 3, 9,
            // a contract for 9 and a web person 11 give 3, 5, 8, 9, 11.
            IEnumerable<int> personIds = personIds1.Union(personIds2).Union(personIds0).Union(personsWithWebFlag.Select(p => p.PNr));
            return personIds.ToArray();
        }

        private static IEnumerable<ts_DataSpielzeit> GetSeasonsData(Zeitraum period) {
            // Wraps the season query for the period. DoExport turns the result into a list before
            // it uses it again.
            IEnumerable<ts_DataSpielzeit> seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(period);
            return seasons;
        }

        private static ts_DataStueck_C GetProductionsData(Zeitraum period) {
            // Runs the same season query again instead of reusing DoExport's season list. The
            // filter includes inactive productions and sets NoRehearsalSeason.
            IEnumerable<ts_DataSpielzeit> allSeasons = ts_DataSpielzeit_C.GetOverlappingSeasons(period);
            ProductionFilter filter = new ProductionFilter() {
                Seasons = allSeasons,
                WithInactive = true,
                NoRehearsalSeason = true
            };
            ts_DataStueck_C productions = new ts_DataStueck_C(ts_evt.aktConnection, filter);
            // Details are loaded before the collection is returned; DoExport later reads
            // ProductionParts and Roles from these productions.
            productions.LoadStueckeDetails();
            return productions;
        }

        private static ts_DataAuff_C GetActivityData(Zeitraum period) {
            // Activities are limited to the listed base categories combined as flags, and canceled
            // or locked activities are left out.
            ActivityFilter activityFilter = new ActivityFilter(period) {
                BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.Advertising | ts_DataAuffTyp_C.ts_BaseCategorys.AlleAbos | ts_DataAuffTyp_C.ts_BaseCategorys.JourneesPortes |
                                ts_DataAuffTyp_C.ts_BaseCategorys.Matinee | ts_DataAuffTyp_C.ts_BaseCategorys.Preview | ts_DataAuffTyp_C.ts_BaseCategorys.Premiere |
                                ts_DataAuffTyp_C.ts_BaseCategorys.SchoolPerformances | ts_DataAuffTyp_C.ts_BaseCategorys.Performances | ts_DataAuffTyp_C.ts_BaseCategorys.Talks,
                WithCanceled = false,
                WithLocked = false
            };
            ts_DataAuff_C activities = new ts_DataAuff_C(ts_evt.aktConnection, activityFilter);
            // Each load here backs a later use in DoExport: Subscriptions for activity
            // subscriptions, Pressetext for press releases, and the cast report for
            // GetBesetzungRapport. All of them run before the collection is returned.
            activities.LoadAbo();
            activities.LoadAuffDetails();
            activities.LoadPressetext();
            activities.LoadStuecke();
            activities.LoadBesetzungRapport();
            return activities;
        }
    }
}
