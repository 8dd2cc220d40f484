/*
 * Builds a fixed set of CSV files for an export period and returns their paths. DoExport loads
 * each dataset and hands it, with a matching CsvDataBuilder, to WriteDataToFile, which writes a
 * header row and one record per item. Several datasets come from earlier ones, so the order of
 * steps matters. Part rows, roles and season links come from the productions, and press releases,
 * activity subscriptions, stages and casts come from the activities. Casts, basic casts, contracts
 * and web-flagged persons together decide which persons are written. No step catches exceptions,
 * so a failure stops the export and leaves the files already written in the folder.
 */
using Kent.Boogaart.KBCsv;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Export.Csv;
using Jalbeno.Export.Forms;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.Csv_1_5 {
    [ExportPage(typeof(ctrlGeneralSettings), 0)]
    public class CsvExport : CsvActivityExportBase {

        /// <summary>
        /// Version "1.5" and Revision "2" identify this export format, and IsObsolete returns true
        /// so callers can tell it has been marked obsolete.
        /// </summary>
        public override string Version
        {
            get
            {
                return "1.5";
            }
        }

        public override string Revision
        {
            get
            {
                return "2";
            }
        }

        public override bool IsObsolete
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Writes the files in a fixed order and adds each path to exportedFiles right after its
        /// file is closed. The returned ExportedFiles array lists them in write order.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings) {
            List<string> exportedFiles = new List<string>();
            var exportPath = settings.GetResolvedExportPath();
            // CreateDirectory also creates missing parent folders, so every later CsvWriter can
            // open its target file inside exportPath.
            if (!Directory.Exists(exportPath)) {
                Directory.CreateDirectory(exportPath);
            }

            // ExportPeriod limits seasons, productions, activities, price groups and contracts.
            // Casts are limited separately by CastExportPeriod.
            var dateRange = settings.ExportPeriod;

            // seasons.csv
            List<ts_DataSpielzeit> seasons = GetSeasonsData(dateRange).ToList();
            var seasonsTargetFile = Path.Combine(exportPath, "seasons.csv");
            WriteDataToFile(seasons, new SeasonDataBuilder(), seasonsTargetFile);
            exportedFiles.Add(seasonsTargetFile);            

            // productions.csv
            var productions = GetProductionsData(dateRange);
            var productionsTargetFile = Path.Combine(exportPath, "productions.csv");
            WriteDataToFile(productions, new ProductionDataBuilder(), productionsTargetFile);
            exportedFiles.Add(productionsTargetFile);

            // This query is lazy and is enumerated once inside WriteDataToFile. OrderBy sorts
            // within each production only, so rows stay grouped in production order and are sorted
            // by ParentProductionId inside each group.
            var productionParts = productions
                .SelectMany(p => p.ProductionParts
                    // exclude full production (ProductionId = ParentId) to avoid duplicates of the full production
                    .Where(n => !n.IsItself)
                    .OrderBy(n => n.ParentProductionId)
                );
            var productionPartsTargetFile = Path.Combine(exportPath, "productionparts.csv");
            WriteDataToFile(productionParts, new ProductionPartDataBuilder(), productionPartsTargetFile);
            exportedFiles.Add(productionPartsTargetFile);

            // activities.csv
            var activities = GetActivityData(dateRange);
            var activitiesTargetFile = Path.Combine(exportPath, "activities.csv");
            WriteDataToFile(activities, new ActivityDataBuilder(), activitiesTargetFile);
            exportedFiles.Add(activitiesTargetFile);

            // pressreleases.csv
            var pressreleasesTargetFile = Path.Combine(exportPath, "pressreleases.csv");
            // Activities without a press text, or whose press text is flagged NotInPress, add no
            // row.
            var pressreleases = activities
                .Where(activity => activity.Pressetext != null && !activity.Pressetext.NotInPress)
                .Select(activity => activity.Pressetext);
            WriteDataToFile(pressreleases, new PressReleasesDataBuilder(), pressreleasesTargetFile);
            exportedFiles.Add(pressreleasesTargetFile);

            // activitysubscriptions.csv
            var activitySubscriptionsTargetFile = Path.Combine(exportPath, "activitysubscriptions.csv");
            // Flattens the subscriptions of every activity without de-duplication. A subscription
            // listed under two activities therefore produces two rows.
            var activitySubscriptions = activities.SelectMany(activity => activity.Subscriptions, (activity, subscription) => subscription);
            WriteDataToFile(activitySubscriptions, new ActivitySubscriptionDataBuilder(), activitySubscriptionsTargetFile);
            exportedFiles.Add(activitySubscriptionsTargetFile);
            
            // pricegroups.csv
            ts_DataPreise_C priceGroupData = new ts_DataPreise_C(ts_evt.aktConnection, dateRange.Start, dateRange.End);
            var priceGroupsTargetFile = Path.Combine(exportPath, "pricegroups.csv");
            WriteDataToFile(priceGroupData, new PriceGroupsDataBuilder(), priceGroupsTargetFile);
            exportedFiles.Add(priceGroupsTargetFile);

            // genres.csv
            var genresTargetFile = Path.Combine(exportPath, "genres.csv");
            // Keeps only cached genres whose WorkTyp flags include Productions.
            var genres = ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.Genres).Where(n=>n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Productions));
            WriteDataToFile(genres, new GenreDataBuilder(), genresTargetFile);
            exportedFiles.Add(genresTargetFile);

            // branches.csv
            var ts_DataSpartenAlleC = new ts_DataSparte_C(ts_evt.aktConnection, showArchived: false);
            
            var branchesTargetFile = Path.Combine(exportPath, "branches.csv");
            WriteDataToFile(ts_DataSpartenAlleC, new BranchDataBuilder(), branchesTargetFile);
            exportedFiles.Add(branchesTargetFile);
            
            // stages.csv
            var stages = activities.Select(n => n.Buehne).Distinct();
            var stagesTargetFile = Path.Combine(exportPath, "stages.csv");
            WriteDataToFile(stages, new StageDataBuilder(), stagesTargetFile);
            exportedFiles.Add(stagesTargetFile);

            // subscriptions.csv
            var subscriptionsTargetFile = Path.Combine(exportPath, "subscriptions.csv");
            // All subscriptions are loaded here, without the period filter used for activities.
            var subscriptions = new ts_DataAbo_C(ts_evt.aktConnection);
            WriteDataToFile(subscriptions, new SubscriptionsDataBuilder(), subscriptionsTargetFile);
            exportedFiles.Add(subscriptionsTargetFile);

            // seasonsubscriptions.csv
            var seasonSubscriptionsTargetFile = Path.Combine(exportPath, "seasonsubscriptions.csv");
            // Season subscriptions are loaded for the same seasons that were written to
            // seasons.csv.
            var seasonSubscriptions = new ts_DataAboSpz_C(ts_evt.aktConnection, seasons);            
            WriteDataToFile(seasonSubscriptions, new SeasonSubscriptionsDataBuilder(), seasonSubscriptionsTargetFile);
            exportedFiles.Add(seasonSubscriptionsTargetFile);

            // casts.csv
            var castsTargetFile = Path.Combine(exportPath, "casts.csv");
            var castPeriod = settings.CastExportPeriod;
            // Drops locked and unpublished entries and those dated outside CastExportPeriod. The
            // list is materialised because GetPersonIds reads it again. The arguments match the
            // LoadBesetzungRapport call in GetActivityData.
            var casts = activities.GetBesetzungRapport(true, false).Where(c => !c.Gesperrt).Where(c=>c.Publish).Where(c => castPeriod.ContainsDate(c.Datum, false)).ToList();
            WriteDataToFile(casts, new CastDataBuilder(), castsTargetFile);
            exportedFiles.Add(castsTargetFile);

            // rolecategories.csv
            var roleOverviewData = new ts_DataRolleLeitung_C(ts_evt.aktConnection).Where(r=>r.RollenLtgID >= 0);
            var roleCategoriesTargetFile = Path.Combine(exportPath, "rolecategories.csv");
            WriteDataToFile(roleOverviewData, new RoleCategoryDataBuilder(), roleCategoriesTargetFile);
            exportedFiles.Add(roleCategoriesTargetFile);

            // activitycategories.csv
            var activityCategoriesTargetFile = Path.Combine(exportPath, "activitycategories.csv");
            // Only activity categories marked IsPublic are written.
            var activityCategories = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityCategories).Where(a => a.IsPublic);
            WriteDataToFile(activityCategories, new ActivityCategoryDataBuilder(), activityCategoriesTargetFile);
            exportedFiles.Add(activityCategoriesTargetFile);

            // contactcategories.csv
            var contactCategoriesTargetFile = Path.Combine(exportPath, "contactcategories.csv");
            var contactCategoriesData = new ts_DataContactCategory_C(ts_evt.aktConnection, onlyMain: false);
            WriteDataToFile(contactCategoriesData, new ContactCategoriesDataBuilder(), contactCategoriesTargetFile);
            exportedFiles.Add(contactCategoriesTargetFile);

            // roles.csv
            var rolesTargetFile = Path.Combine(exportPath, "roles.csv");
            // Collects the published roles of the exported productions. The pair type carries the
            // production only through the filter, and just the role is kept. The list is
            // materialised because the basic cast filter reuses it.
            var rolesData = productions
                .SelectMany(production => production.Roles, (production, role) => new 
                {
                    production,
                    role, 
                })
                .Where(a=>a.role.Publish)
                .Select(a=>a.role)
                .ToList();
            WriteDataToFile(rolesData, new RoleDataBuilder(), rolesTargetFile);
            exportedFiles.Add(rolesTargetFile);

            // basiccasts.csv
            var basicCastsTargetFile = Path.Combine(exportPath, "basiccasts.csv");
            // Basic casts are limited to the published roles and exported seasons, and locked
            // entries are removed. The list is materialised because GetPersonIds reads it.
            var basicCastFilter = new BasicCastFilter { Roles = rolesData, Seasons = seasons };
            var basicCasts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, basicCastFilter).Where(bc=>!bc.Gesperrt).ToList();
            WriteDataToFile(basicCasts, new BasicCastDataBuilder(), basicCastsTargetFile);
            exportedFiles.Add(basicCastsTargetFile);

            // bjbDepartments.csv
            var bjbDepartmentsTargetFile = Path.Combine(exportPath, "bjbdepartments.csv");
            var bjbDepartments = new ts_DataBuehnenJahrbuchDepartment_C(ts_evt.aktConnection, showArchived: false);
            WriteDataToFile(bjbDepartments, new BuehnenJahrbuchDepartmentDataBuilder(), bjbDepartmentsTargetFile);
            exportedFiles.Add(bjbDepartmentsTargetFile);

            // bjbSubdivisions.csv
            var bjbSubdivisionsTargetFile = Path.Combine(exportPath, "bjbsubdevisions.csv");
            var bjbSubdivisions = new ts_DataBuehnenJahrbuchSubdivision_C(ts_evt.aktConnection, showArchived: false);
            WriteDataToFile(bjbSubdivisions, new BuehnenJahrbuchSubdivisionDataBuilder(), bjbSubdivisionsTargetFile);
            exportedFiles.Add(bjbSubdivisionsTargetFile);
               
            // bjbFunctions.csv
            var bjbFunctionsTargetFile = Path.Combine(exportPath, "bjbfunctions.csv");
            var bjbFunctions = new ts_DataBuehnenJahrbuchFunction_C(ts_evt.aktConnection, showArchived: false);
            WriteDataToFile(bjbFunctions, new BuehnenJahrbuchFunctionDataBuilder(), bjbFunctionsTargetFile);
            exportedFiles.Add(bjbFunctionsTargetFile);

            // bjbForms.csv
            var bjbFormsTargetFile = Path.Combine(exportPath, "bjbforms.csv");
            var bjbForms = new ts_DataBuehnenJahrbuchForm_C(ts_evt.aktConnection, showArchived: false);
            WriteDataToFile(bjbForms, new BuehnenJahrbuchFormDataBuilder(), bjbFormsTargetFile);
            exportedFiles.Add(bjbFormsTargetFile);

            // bjbPersonsFunctions.csv
            var bjbContracts = new ts_DataPersContract_C(ts_evt.aktConnection, new ContractFilter
                                                                                {
                                                                                    CompanyOrPerson = PersonFilter.CompanyPerson.Person,
                                                                                    Period = dateRange,
                                                                                    ActiveInactiveFilter = FilterActiveInactivePersons.Both, 
                                                                                })
                                        .Where(c => c.BJBAufgabeNr.HasValue)
                                        .ToList();
            
            var bjbPersonsFunctionsTargetFile = Path.Combine(exportPath, "bjbpersonsfunctions.csv");
            WriteDataToFile(bjbContracts, new BuehnenJahrbuchPersonsFunctionsDataBuilder(), bjbPersonsFunctionsTargetFile);
            exportedFiles.Add(bjbPersonsFunctionsTargetFile);

            // persons.csv
            var personsWithWebFlag = new ts_DataPersPresse_C(ts_evt.aktConnection, new PersPresseFilter { InWeb = true });

            // The person set is the union of cast, basic cast, contract and web-flagged person
            // numbers, so each person is written once.
            var personIds = GetPersonIds(casts, basicCasts, bjbContracts, personsWithWebFlag);
            var persons = GetPersons(personIds);

            var personsTargetFile = Path.Combine(exportPath, "persons.csv");
            WriteDataToFile(persons, new PersonDataBuilder(), personsTargetFile);
            exportedFiles.Add(personsTargetFile);

            // saleStates.csv
            var saleStatesData = new ts_DataVKStatus_C(ts_evt.aktConnection, true);
            var saleStatesTargetFile = Path.Combine(exportPath, "salestates.csv");
            WriteDataToFile(saleStatesData, new SaleStateDataBuilder(), saleStatesTargetFile);
            exportedFiles.Add(saleStatesTargetFile);


            // seasonProductions.csv
            var seasonProductions = GetSeasonProductions(productions, seasons);
            var seasonProductionsTargetFile = Path.Combine(exportPath, "seasonproductions.csv");
            WriteDataToFile(seasonProductions, new SeasonProductionDataBuilder(), seasonProductionsTargetFile);
            exportedFiles.Add(seasonProductionsTargetFile);

            // moduleGroups.csv
            var moduleGroups = GetModuleGroups();
            var moduleGroupsTargetFile = Path.Combine(exportPath, "modulegroups.csv");
            WriteDataToFile(moduleGroups, new ModuleGroupDataBuilder(), moduleGroupsTargetFile);
            exportedFiles.Add(moduleGroupsTargetFile);

            return new ExportResult
            {
                ExportedFiles = exportedFiles.ToArray()
            };
        }

        /// <summary>
        /// Loads module groups with the constructor flag set to true. Nothing here filters them by
        /// period.
        /// </summary>
        private IEnumerable<ts_DataGroup> GetModuleGroups() {
            var moduleGroups = new ts_DataGroup_C(ts_evt.aktConnection, true);
            return moduleGroups;
        }

        /// <summary>
        /// Puts the exported production numbers in a HashSet, then filters all production-season
        /// links of the given seasons against it. With productions SNr 4 and 7 and links (4,s1),
        /// (5,s1), (7,s2), the links for 4 and 7 are kept.
        /// </summary>
        private static IEnumerable<ts_DataStueckeSpielzeit> GetSeasonProductions(IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataSpielzeit> seasons) {
            var productionsLookup = new HashSet<int>(productions.Select(p=>p.SNr));
            var productionSeasons = new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, seasons);

            return productionSeasons.Where(ps=>productionsLookup.Contains(ps.ProductionId));
        }

        /// <summary>
        /// Materialises the data first so the total is known before the first progress report.
        /// Progress goes out as (0,total) and then once per row before it is written, so three
        /// items report 0, 1, 2, 3. An empty sequence gives a file with only the header row and a
        /// single (0,0) report.
        /// </summary>
        private void WriteDataToFile<TData, TBuilder>(IEnumerable<TData> data, TBuilder dataBuilder, string targetFile) where TBuilder : CsvDataBuilder<TData> {
            var dataList = data.ToList();
            var total = dataList.Count;
            var counter = 0;
            ReportProgress(counter, total);

            // The using block disposes the writer, closing the file even when a builder throws.
            // AlwaysDelimit makes KBCsv wrap every value in delimiters.
            using (CsvWriter writer = new CsvWriter(targetFile) { AlwaysDelimit = true })
            {

                // The same builder supplies both the header and each record, so a column's name
                // and its values are defined in one place.
                writer.WriteHeaderRecord(dataBuilder.GetHeader());

                foreach (var n in dataList)
                {
                    ReportProgress(++counter, total);
                    writer.WriteDataRecord(dataBuilder.GetData(n));
                }
            }
        }

        /// <summary>
        /// Joins the IDs into one comma-separated string with duplicates dropped, then loads those
        /// persons in a single filtered query with PreLoad enabled.
        /// </summary>
        private static IList<ts_DataPersonal> GetPersons(IEnumerable<int> personIds) {
            var personIdsString = personIds.JoinToString(",", p => p.ToString(), Framework.Extensions.JoinToStringOptions.IgnoreNullValues | Framework.Extensions.JoinToStringOptions.NoDuplicates | Framework.Extensions.JoinToStringOptions.NoEmptyStrings);
            var persons = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter(personIdsString) { PreLoad = true});
            return persons;
        }

        /// <summary>
        /// Each basic cast row contributes all four person slots. Union removes repeats across all
        /// sources, so casts 10 and 12, basic cast slots 12, 15, 15, 20, contract 20 and web person
        /// 30 give 10, 12, 15, 20, 30.
        /// </summary>
        private static int[] GetPersonIds(IEnumerable<ts_DataBesetzung> casts, IEnumerable<ts_DataBesetzungStdSoli> basicCasts, List<ts_DataPersContract> bjbContracts, IEnumerable<ts_DataPersPresse> personsWithWebFlag) {

            var bjbPersonIds = bjbContracts.Select(contract => contract.PersNr);
            var castPersonIds = casts.Select(cast => cast.PersNr);
            var basicCastsPersonIds = basicCasts.SelectMany(soli => new[] { soli.PersNr1, soli.PersNr2, soli.PersNr3, soli.PersNr4 }, (soli, person) => person);
            var personIds = castPersonIds.Union(basicCastsPersonIds).Union(bjbPersonIds).Union(personsWithWebFlag.Select(p=>p.PNr)).ToArray();
            return personIds;
        }

        /// <summary>
        /// Returns every season that overlaps the period, not only the seasons that lie entirely
        /// inside it.
        /// </summary>
        private static IEnumerable<ts_DataSpielzeit> GetSeasonsData(Zeitraum period) {
            return ts_DataSpielzeit_C.GetOverlappingSeasons(period);
        }

        /// <summary>
        /// Looks up the overlapping seasons again, then loads their productions including inactive
        /// ones with NoRehearsalSeason set. LoadStueckeDetails runs before the collection is
        /// returned, so callers receive it already loaded.
        /// </summary>
        private static ts_DataStueck_C GetProductionsData(Zeitraum period) {
            var season = ts_DataSpielzeit_C.GetOverlappingSeasons(period);
            var productions = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter { Seasons = season, WithInactive = true, NoRehearsalSeason = true});
            productions.LoadStueckeDetails();
            return productions;
        }

        /// <summary>
        /// Loads activities of all base categories in the period, leaving out canceled and locked
        /// ones. The Load calls then fill in the subscriptions, details, press texts, productions
        /// and cast report that DoExport reads from each activity.
        /// </summary>
        private static ts_DataAuff_C GetActivityData(Zeitraum period) {
            var activities = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period) { BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.Alle, WithCanceled = false, WithLocked = false });
            activities.LoadAbo();
            activities.LoadAuffDetails();
            activities.LoadPressetext();
            activities.LoadStuecke(true);
            activities.LoadBesetzungRapport(true, false);
            return activities;
        }
    }
}
