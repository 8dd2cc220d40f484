/*
 * Writes one CSV file per kind of data for the export period into the resolved export folder, and
 * returns the paths in the order they were written. DoExport loads seasons, productions and
 * activities first. Several later files are derived from those collections in memory: production
 * parts, press releases, activity subscriptions, stages, casts and roles. The persons file comes
 * near the end because its ids are gathered from casts, basic casts, yearbook contracts and
 * web-flagged press persons. Each file goes through WriteDataToFile, which pairs a collection with
 * a builder that supplies the header and one record per item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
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

namespace Jalbeno.Export.Csv_1_8
{
    [ExportPage(typeof(ctrlGeneralSettings))]
    public class CsvExport : CsvActivityExportBase
    {
        #region Properties
        /// <summary>
        /// Version and Revision are constant strings that together identify this export as format
        /// 1.8, revision 1.
        /// </summary>
        public override string Version
        {
            get { return "1.8"; }
        }

        public override string Revision
        {
            get { return "1"; }
        }

        public override bool SupportsUtf8
        {
            get { return true; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Files are written one after another in a fixed order. An exception from any step ends
        /// the method before an ExportResult is built, and files already written stay on disk.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            // The encoding is resolved once here and passed to every file, so all CSVs in one
            // export share it.
            var encoding = global::Jalbeno.Export.Csv.ExportHelper.GetFileEncoding(settings, this);

            var exportedFiles = new List<string>();
            var exportPath = settings.GetResolvedExportPath();
            // CreateDirectory also creates any missing parent folders of the resolved path.
            if (!Directory.Exists(exportPath))
            {
                Directory.CreateDirectory(exportPath);
            }

            var period = settings.ExportPeriod;
            // Materialized because seasons is enumerated again later by the season subscription
            // loader, the basic cast filter and GetSeasonProductions.
            var seasons = GetSeasonsData(period).ToList();
            var seasonFilePath = Path.Combine(exportPath, "seasons.csv");
            WriteDataToFile(seasons, new SeasonDataBuilder(), seasonFilePath, encoding);
            exportedFiles.Add(seasonFilePath);

            // GetProductionsData looks up the overlapping seasons again on its own instead of
            // reusing the list above.
            var productions = GetProductionsData(period);
            var productionFilePath = Path.Combine(exportPath, "productions.csv");
            WriteDataToFile(productions, new ProductionDataBuilder(), productionFilePath, encoding);
            exportedFiles.Add(productionFilePath);

            // OrderBy sits inside SelectMany, so parts are sorted only within each production, and
            // the overall order follows productions. For example, productions A then B give A's
            // parts sorted by ParentProductionId, then B's parts sorted. Entries flagged IsItself
            // are left out.
            var productionParts = productions.SelectMany(p => p.ProductionParts.Where(n => !n.IsItself).OrderBy(n => n.ParentProductionId));
            var productionPartsFilePath = Path.Combine(exportPath, "productionparts.csv");
            WriteDataToFile(productionParts, new ProductionPartDataBuilder(), productionPartsFilePath, encoding);
            exportedFiles.Add(productionPartsFilePath);

            // The activities are loaded once with subscriptions, details, press texts, productions
            // and cast report attached, because several of the following files read those from
            // these objects.
            var activities = GetActivityData(period);
            var activitiesFilePath = Path.Combine(exportPath, "activities.csv");
            WriteDataToFile(activities, new ActivityDataBuilder(), activitiesFilePath, encoding);
            exportedFiles.Add(activitiesFilePath);

            var pressReleasesFilePath = Path.Combine(exportPath, "pressreleases.csv");
            // Only press texts that exist and are not flagged NotInPress are written; activities
            // without a press text contribute nothing.
            var pressReleases = activities.Where(activity => activity.Pressetext != null && !activity.Pressetext.NotInPress).Select(activity => activity.Pressetext);
            WriteDataToFile(pressReleases, new PressReleasesDataBuilder(), pressReleasesFilePath, encoding);
            exportedFiles.Add(pressReleasesFilePath);

            var activitySubscriptionsFilePath = Path.Combine(exportPath, "activitysubscriptions.csv");
            // Flattens every activity's subscriptions without Distinct, so a subscription
            // reachable from two activities is written twice.
            var activitySubscriptions = activities.SelectMany(activity => activity.Subscriptions, (activity, subscription) => subscription);
            WriteDataToFile(activitySubscriptions, new ActivitySubscriptionDataBuilder(), activitySubscriptionsFilePath, encoding);
            exportedFiles.Add(activitySubscriptionsFilePath);

            var priceGroupFilePath = Path.Combine(exportPath, "pricegroups.csv");
            // Price groups are loaded for the export period's start and end.
            var priceGroupData = new ts_DataPreise_C(ts_evt.aktConnection, period.Start, period.End);
            WriteDataToFile(priceGroupData, new PriceGroupsDataBuilder(), priceGroupFilePath, encoding);
            exportedFiles.Add(priceGroupFilePath);

            var genresFilePath = Path.Combine(exportPath, "genres.csv");
            // Keeps only cached types whose WorkTyp carries the Stueck flag.
            var genres = ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.Typ).Where(n => n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Stueck));
            WriteDataToFile(genres, new GenreDataBuilder(), genresFilePath, encoding);
            exportedFiles.Add(genresFilePath);

            var branchFilPath = Path.Combine(exportPath, "branches.csv");
            var branchData = new ts_DataSparte_C(ts_evt.aktConnection, false);
            WriteDataToFile(branchData, new BranchDataBuilder(), branchFilPath, encoding);
            exportedFiles.Add(branchFilPath);

            var stagesFilePath = Path.Combine(exportPath, "stages.csv");
            // Distinct uses the default equality of the stage objects, so a stage shared by many
            // activities appears once when those activities return equal stage values.
            var stages = activities.Select(n => n.Buehne).Distinct();
            WriteDataToFile(stages, new StageDataBuilder(), stagesFilePath, encoding);
            exportedFiles.Add(stagesFilePath);

            var subscriptionFilePath = Path.Combine(exportPath, "subscriptions.csv");
            var subscriptions = new ts_DataAbo_C(ts_evt.aktConnection);
            WriteDataToFile(subscriptions, new SubscriptionsDataBuilder(), subscriptionFilePath, encoding);
            exportedFiles.Add(subscriptionFilePath);

            var seaonsubscriptionFilePath = Path.Combine(exportPath, "seasonsubscriptions.csv");
            // Season subscriptions are restricted to the seasons materialized at the top of the
            // method.
            var seasonSubscriptions = new ts_DataAboSpz_C(ts_evt.aktConnection, seasons);
            WriteDataToFile(seasonSubscriptions, new SeasonSubscriptionsDataBuilder(), seaonsubscriptionFilePath, encoding);
            exportedFiles.Add(seaonsubscriptionFilePath);

            var castsFilePath = Path.Combine(exportPath, "casts.csv");
            var castPeriod = settings.CastExportPeriod;
            // Uses CastExportPeriod, which is separate from ExportPeriod, so a cast of an exported
            // activity is dropped if its date falls outside the cast period. Locked and
            // unpublished entries are also removed. Materialized because the list is written here
            // and read again by GetPersonIds.
            var casts = activities.GetBesetzungRapport(true, false).Where(c => !c.Gesperrt && c.Publish && castPeriod.ContainsDate(c.Datum)).ToList();
            WriteDataToFile(casts, new CastDataBuilder(), castsFilePath, encoding);
            exportedFiles.Add(castsFilePath);

            var roleCategoriesFilePath = Path.Combine(exportPath, "rolecategories.csv");
            var roleCategoriesLoader = new ts_DataRolleLeitung_C(ts_evt.aktConnection);
            var roleCategories = roleCategoriesLoader.Where(r => r.RollenLtgID >= 0); //Ids below 0 must not appear on the public side.
            WriteDataToFile(roleCategories, new RoleCategoryDataBuilder(), roleCategoriesFilePath, encoding);
            exportedFiles.Add(roleCategoriesFilePath);

            var activityCategoriesFilePath = Path.Combine(exportPath, "activitycategories.csv");
            //This must be filtered by the same boolean logic that CsvActivityExportBase.GetActivitiesPerActivityCategory uses to resolve activity categories for activities.
            //This avoids inconsistencies that may result from checking different properties, such as `IsPublic` and `IsPublicActivityLeftSide`.
            var activityCategories = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityCategory).Where(a => a.IsPublic);
            WriteDataToFile(activityCategories, new ActivityCategoryDataBuilder(), activityCategoriesFilePath, encoding);
            exportedFiles.Add(activityCategoriesFilePath);

            var contactCategoriesFilePath = Path.Combine(exportPath, "contactcategories.csv");
            var contactCategories = new ts_DataContactCategory_C(ts_evt.aktConnection, false);
            WriteDataToFile(contactCategories, new ContactCategoriesDataBuilder(), contactCategoriesFilePath, encoding);
            exportedFiles.Add(contactCategoriesFilePath);

            var rolesFilePath = Path.Combine(exportPath, "roles.csv");
            // The anonymous pairing is projected straight back to the role, so this is a
            // flattening of every production's roles, keeping those with Publish set. The list
            // also feeds the basic cast filter below.
            var roles = productions.SelectMany(production => production.Roles, (production, role) => new
            {
                production,
                role
            }).Where(a => a.role.Publish).Select(a => a.role).ToList();
            WriteDataToFile(roles, new RoleDataBuilder(), rolesFilePath, encoding);
            exportedFiles.Add(rolesFilePath);

            var basicCastsFilePath = Path.Combine(exportPath, "basiccasts.csv");
            var basicCastFilter = new BasicCastFilter
            {
                Roles = roles,
                Seasons = seasons
            };
            // Basic casts are loaded for the published roles and the exported seasons, and locked
            // entries are dropped. The list is reused by GetPersonIds.
            var basicCasts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, basicCastFilter).Where(bc => !bc.Gesperrt).ToList(); //Exported not locked basic casts in the given time interval
            WriteDataToFile(basicCasts, new BasicCastDataBuilder(), basicCastsFilePath, encoding);
            exportedFiles.Add(basicCastsFilePath);

            var bjbDepartmentFilePath = Path.Combine(exportPath, "bjbdepartments.csv");
            var bjbDepartmentLoader = new ts_DataBuehnenJahrbuchDepartment_C(ts_evt.aktConnection, false);
            var bjbDepartments = bjbDepartmentLoader; //Exported all theater yearbook departments
            WriteDataToFile(bjbDepartments, new BuehnenJahrbuchDepartmentDataBuilder(), bjbDepartmentFilePath, encoding);
            exportedFiles.Add(bjbDepartmentFilePath);

            var bjbSubdivisionFilePath = Path.Combine(exportPath, "bjbsubdevisions.csv");
            var bjbSubdivisionLoader = new ts_DataBuehnenJahrbuchSubdivision_C(ts_evt.aktConnection, false);
            var bjbSubdivisions = bjbSubdivisionLoader; //Exported all theater yearbook subdivisions
            WriteDataToFile(bjbSubdivisions, new BuehnenJahrbuchSubdivisionDataBuilder(), bjbSubdivisionFilePath, encoding);
            exportedFiles.Add(bjbSubdivisionFilePath);

            var bjbFunctionLoaderFilePath = Path.Combine(exportPath, "bjbfunctions.csv");
            var bjbFunctionLoader = new ts_DataBuehnenJahrbuchFunction_C(ts_evt.aktConnection, false);
            var bjbFunctions = bjbFunctionLoader; //Exported all theater yearbook functions
            WriteDataToFile(bjbFunctions, new BuehnenJahrbuchFunctionDataBuilder(), bjbFunctionLoaderFilePath, encoding);
            exportedFiles.Add(bjbFunctionLoaderFilePath);

            var bjbFormLoaderFilePath = Path.Combine(exportPath, "bjbforms.csv");
            var bjbFormLoader = new ts_DataBuehnenJahrbuchForm_C(ts_evt.aktConnection, false);
            var bjbForms = bjbFormLoader; //Exported all theater yearbook forms
            WriteDataToFile(bjbForms, new BuehnenJahrbuchFormDataBuilder(), bjbFormLoaderFilePath, encoding);
            exportedFiles.Add(bjbFormLoaderFilePath);

            var bjbPersonsFunctionsFilePath = Path.Combine(exportPath, "bjbpersonsfunctions.csv");
            // Only active persons whose contracts fall in the export period and have a
            // BJBAufgabeNr are kept. ToList is needed because GetPersonIds takes a List.
            var bjbPersonsContracts = new ts_DataPersContract_C(ts_evt.aktConnection, new ContractFilter
            {
                CompanyOrPerson = PersonFilter.CompanyPerson.OnlyPersons, //Company have no YearBook
                Period = period,
                ActiveInactiveFilter = FilterActiveInactivePersons.OnlyActive
            }).Where(c => c.BJBAufgabeNr != null).ToList(); //Exported yearbook contract is only supported
            WriteDataToFile(bjbPersonsContracts, new BuehnenJahrbuchPersonsFunctionsDataBuilder(), bjbPersonsFunctionsFilePath, encoding);
            exportedFiles.Add(bjbPersonsFunctionsFilePath);

            // Persons flagged for the web are added to the person id set even if they appear in no
            // cast or contract.
            var personsWithWebFlag = new ts_DataPersPresse_C(ts_evt.aktConnection, new PersPresseFilter {InWeb = true});
            // Must run after casts, basic casts and contracts are built, because the persons file
            // holds exactly the union of their person ids.
            var personIds = GetPersonIds(casts, basicCasts, bjbPersonsContracts, personsWithWebFlag);
            var persons = GetPersons(personIds);
            var personsFilePath = Path.Combine(exportPath, "persons.csv");
            WriteDataToFile(persons, new PersonDataBuilder(), personsFilePath, encoding);
            exportedFiles.Add(personsFilePath);

            var salesStatusFilePath = Path.Combine(exportPath, "salestates.csv");
            // Only active sales states are loaded.
            var salesStatesData = new ts_DataVKStatus_C(ts_evt.aktConnection, activeOnly: true);
            WriteDataToFile(salesStatesData, new SaleStateDataBuilder(), salesStatusFilePath, encoding);
            exportedFiles.Add(salesStatusFilePath);

            // Season productions are narrowed to the productions exported above; see
            // GetSeasonProductions.
            var seasonProductions = GetSeasonProductions(productions, seasons);
            var seasonProductionsFilePath = Path.Combine(exportPath, "seasonproductions.csv");
            WriteDataToFile(seasonProductions, new SeasonProductionDataBuilder(), seasonProductionsFilePath, encoding);
            exportedFiles.Add(seasonProductionsFilePath);

            var costUnits = GetCostUnits(productions);
            var costUnitsFilePath = Path.Combine(exportPath, "costunits.csv");
            WriteDataToFile(costUnits, new CostUnitDataBuilder(), costUnitsFilePath, encoding);
            exportedFiles.Add(costUnitsFilePath);

            var moduleGroups = GetModuleGroups();
            var moduleGroupsFilePath = Path.Combine(exportPath, "modulegroups.csv");
            WriteDataToFile(moduleGroups, new ModuleGroupDataBuilder(), moduleGroupsFilePath, encoding);
            exportedFiles.Add(moduleGroupsFilePath);

            // ExportedFiles lists the paths in the same order the files were written.
            return new ExportResult {ExportedFiles = exportedFiles.ToArray()};
        }

        /// <summary>
        /// Builds a hash set of the exported production numbers and keeps cached cost units that
        /// point at one of them. Cost units without a ProductionId are dropped. The query is lazy
        /// and runs when WriteDataToFile materializes it.
        /// </summary>
        private IEnumerable<ts_DataCostUnit> GetCostUnits(IEnumerable<ts_DataStueck> productions)
        {
            var productionIdsLookup = productions.Select(p => p.SNr).ToHashSet();
            var costUnits = ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit)
                .Where(c => c.ProductionId.HasValue && productionIdsLookup.Contains(c.ProductionId.Value));
            return costUnits;
        }

        private IEnumerable<ts_DataGroup> GetModuleGroups()
        {
            return new ts_DataGroup_C(ts_evt.aktConnection, true);
        }

        /// <summary>
        /// Loads every season-production link for the given seasons, then keeps only links whose
        /// ProductionId belongs to the exported productions. The hash set keeps each lookup
        /// constant time.
        /// </summary>
        private static IEnumerable<ts_DataStueckeSpielzeit> GetSeasonProductions(IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataSpielzeit> seasons)
        {
            var productionsLookup = new HashSet<int>(productions.Select(p => p.SNr));
            return new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, seasons).Where(ps => productionsLookup.Contains(ps.ProductionId));
        }

        /// <summary>
        /// The data is materialized first so the total count is known for progress reporting. With
        /// three items the reports are 0/3 before the file opens, then 1/3, 2/3 and 3/3, each sent
        /// just before its row is written. Empty data still produces a file with only the header
        /// and a single 0/0 report. AlwaysDelimit makes the writer quote every field, and the using
        /// block disposes the writer when the method leaves.
        /// </summary>
        private void WriteDataToFile<TData, TBuilder>(IEnumerable<TData> data, TBuilder dataBuilder, string targetFile, Encoding encoding) where TBuilder : CsvDataBuilder<TData>
        {
            var dataAsList = data.ToList();
            var dataCount = dataAsList.Count;
            var counter = 0;
            ReportProgress(counter, dataCount);

            using (var csvWriter = new Kent.Boogaart.KBCsv.CsvWriter(targetFile, encoding) { AlwaysDelimit = true })
            {
                csvWriter.WriteHeaderRecord(dataBuilder.GetHeader());
                foreach (var item in dataAsList)
                {
                    ReportProgress(++counter, dataCount);
                    csvWriter.WriteDataRecord(dataBuilder.GetData(item));
                }
            }
        }

        private static IList<ts_DataPersonal> GetPersons(IEnumerable<int> personIds)
        {
            // The ids are joined into one comma-separated string for the person filter; for
            // example, ids 5, 12 and 40 become "5,12,40". PreLoad is set on the filter.
            var personIdList = personIds.JoinToString(",", p => p.ToString());
            return new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter(personIdList) {PreLoad = true});
        }

        /// <summary>
        /// Union removes repeated ids and keeps the first occurrence, in this order: cast persons,
        /// basic cast slots, yearbook contracts, then web-flagged persons. For example, casts {7,
        /// 9} and basic cast slots {9, 11} give 7, 9, 11 before any contract ids. All four slots of
        /// each basic cast are taken as they are.
        /// </summary>
        private static int[] GetPersonIds(IEnumerable<ts_DataBesetzung> casts, IEnumerable<ts_DataBesetzungStdSoli> basicCasts, List<ts_DataPersContract> bjbContracts, IEnumerable<ts_DataPersPresse> personsWithWebFlag)
        {
            var persons = bjbContracts.Select(contract => contract.PersNr); //Includes bjb contracts
            var casters = casts.Select(cast => cast.PersNr); //Includes casters
            var solistCasters = basicCasts.SelectMany(soli => new[] {soli.PersNr1, soli.PersNr2, soli.PersNr3, soli.PersNr4}, (soli, person) => person); //Includes basic casts
            return casters.Union(solistCasters).Union(persons).Union(personsWithWebFlag.Select(p => p.PNr)).ToArray();
        }

        private static IEnumerable<ts_DataSpielzeit> GetSeasonsData(Zeitraum period)
        {
            var seasonsData = ts_DataSpielzeit_C.GetOverlappingSeasons(period);
            return seasonsData;
        }

        private static ts_DataStueck_C GetProductionsData(Zeitraum period)
        {
            // The production query covers every season that overlaps the period. Inactive
            // productions are included, and the NoRehearsalSeason option is set.
            var seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(period);
            var productionsData = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter {Seasons = seasons, WithInactive = true, NoRehearsalSeason = true});
            // Details are loaded after the list query. DoExport later reads ProductionParts and
            // Roles from these objects.
            productionsData.LoadStueckeDetails();
            return productionsData;
        }

        private static ts_DataAuff_C GetActivityData(Zeitraum period)
        {
            // The activity query spans all base categories and excludes canceled and locked
            // activities. The cast report is loaded with the same arguments (true, false) that
            // DoExport later passes to GetBesetzungRapport.
            var activities = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period) {BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.All, WithCanceled = false, WithLocked = false});
            activities.LoadAbo();
            activities.LoadAuffDetails();
            activities.LoadPressetext();
            activities.LoadStuecke(true);
            activities.LoadBesetzungRapport(true, false);
            return activities;
        }
        #endregion
    }
}
