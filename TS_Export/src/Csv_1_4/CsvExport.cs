/*
 * Writes a fixed set of CSV files describing a planning period (seasons, productions, activities,
 * casts, persons, lookup tables) into the export folder, and returns their paths. DoExport loads
 * each data set, hands it with a matching builder to WriteDataToFile, and records the file path.
 * Several steps reuse results of earlier ones: seasons, productions, activities, casts, roles,
 * basic casts and contracts feed later filters. So the order of steps matters, and the persons
 * file has to come after everything whose person ids it collects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Export.Forms;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.Csv_1_4
{
    [ExportPage(typeof(Forms.ctrlGeneralSettings))]
    public class CsvExport : Csv.CsvActivityExportBase
    {
        public override string Version => "1.4";

        public override string Revision => "2";

        /// <summary>
        /// Reports this 1.4 exporter as obsolete through the base-class property; nothing in this
        /// class reads the flag.
        /// </summary>
        public override bool IsObsolete => true;

        /// <summary>
        /// Steps run one after another, and each file is added to the result only after
        /// WriteDataToFile returns. An exception in any step ends the export, leaving the files
        /// written so far on disk.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            var exportedFiles = new List<string>();
            var targetPath = settings.GetResolvedExportPath();
            // Directory.CreateDirectory also creates any missing parent folders, so a nested
            // export path needs no extra handling.
            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }
            // Prepare all export filters and parameters
            var period = settings.ExportPeriod;

            // Export the seasons
            var seasons = GetSeasonsData(period).ToList();
            // The seasons are materialized with ToList because the same list is used again for
            // season subscriptions, the basic cast filter and the season productions.
            var file = Path.Combine(targetPath, "seasons.csv");
            WriteDataToFile(seasons, new SeasonDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the productions
            var productions = GetProductionsData(period);
            // The productions collection has its details loaded in GetProductionsData and is
            // reused for production parts, roles and season productions.
            file = Path.Combine(targetPath, "productions.csv");
            WriteDataToFile(productions, new ProductionDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the production parts
            var productionParts = productions.SelectMany(p => p.ProductionParts);
            // SelectMany is deferred here; it runs when WriteDataToFile calls ToList, yielding one
            // row per part of every exported production.
            file = Path.Combine(targetPath, "productionparts.csv");
            WriteDataToFile(productionParts, new ProductionPartDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the activities
            var activities = GetActivityData(period);
            // The activities come with subscriptions, details, press texts, productions and cast
            // report loaded, which the next steps draw on.
            file = Path.Combine(targetPath, "activities.csv");
            WriteDataToFile(activities, new ActivityDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the press release items
            file = Path.Combine(targetPath, "pressreleases.csv");
            // An activity contributes a press release only when it has one and that text is not
            // flagged NotInPress. An activity whose Pressetext is null is skipped.
            var pressreleases = activities.Where(activity => activity.Pressetext != null && !activity.Pressetext.NotInPress)
                .Select(activity => activity.Pressetext);
            WriteDataToFile(pressreleases, new PressReleasesDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the activity subscriptions
            file = Path.Combine(targetPath, "activitysubscriptions.csv");
            // Yields one row per subscription on each activity, with no de-duplication. A
            // subscription attached to two activities is written twice.
            var activitySubscriptions = activities.SelectMany(activity => activity.Subscriptions, (activity, subscription) => subscription);
            WriteDataToFile(activitySubscriptions, new ActivitySubscriptionDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the pricegroups
            var priceGroups = new ts_DataPreise_C(ts_evt.aktConnection, period.Start, period.End);
            // Price groups are constructed for the export period's start and end rather than the
            // whole period object.
            file = Path.Combine(targetPath, "pricegroups.csv");
            WriteDataToFile(priceGroups, new PriceGroupsDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the genres
            var genres = ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.WorkTypes)
                .Where(n => n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Genre));
            // Only cached work types flagged as Genre are written.
            file = Path.Combine(targetPath, "genres.csv");
            WriteDataToFile(genres, new GenreDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the branches
            var branches = new ts_DataSparte_C(ts_evt.aktConnection);
            file = Path.Combine(targetPath, "branches.csv");
            WriteDataToFile(branches, new BranchDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the stages
            var stages = new ts_DataBuehne_C(ts_evt.aktConnection, period);
            // Stages are loaded for the export period.
            file = Path.Combine(targetPath, "stages.csv");
            WriteDataToFile(stages, new StageDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the subscriptions
            var subscriptions = new ts_DataAbo_C(ts_evt.aktConnection);
            file = Path.Combine(targetPath, "subscriptions.csv");
            WriteDataToFile(subscriptions, new SubscriptionsDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the seasonsubscriptions
            var seasonSubscription = new ts_DataAboSpz_C(ts_evt.aktConnection, seasons);
            // Season subscriptions are loaded for the same season list that seasons.csv was
            // written from.
            file = Path.Combine(targetPath, "seasonsubscriptions.csv");
            WriteDataToFile(seasonSubscription, new SeasonSubscriptionsDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the casts
            file = Path.Combine(targetPath, "casts.csv");
            var castPeriod = settings.CastExportPeriod;
            // Casts are filtered by CastExportPeriod, which is separate from ExportPeriod, and
            // must be unlocked and marked Publish. GetBesetzungRapport uses the same arguments
            // (true, false) as LoadBesetzungRapport in GetActivityData. ToList keeps the filtered
            // set stable for GetPersonIds.
            var casts = activities.GetBesetzungRapport(true, false).Where(c => !c.Gesperrt && c.Publish && castPeriod.ContainsDate(c.Datum)).ToList();
            WriteDataToFile(casts, new CastDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the role categories
            var roleCategories = (new ts_DataRolleLeitung_C(ts_evt.aktConnection))
                .Where(r => r.RollenLtgID >= 0);
            // Role categories with a negative id are left out.
            file = Path.Combine(targetPath, "rolecategories.csv");
            WriteDataToFile(roleCategories, new RoleCategoryDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the activitycategories
            var activityCategorys = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.AllCategorysStatus)
                .Where(a => a.IsPublic);
            // Only activity categories marked IsPublic are written.
            file = Path.Combine(targetPath, "activitycategories.csv");
            WriteDataToFile(activityCategorys, new ActivityCategoryDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the contactcategories
            var contactCategories = new ts_DataContactCategory_C(ts_evt.aktConnection);
            file = Path.Combine(targetPath, "contactcategories.csv");
            WriteDataToFile(contactCategories, new ContactCategoriesDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the rolecasts
            file = Path.Combine(targetPath, "roles.csv");
            // Pairs each role with its production and keeps the role only when Publish is set, so
            // the result is just the published roles. ToList is needed because the list is reused
            // in the basic cast filter.
            var roles = productions.SelectMany(production => production.Roles, (production, role) => new {production, role}).Where(a => a.role.Publish).Select(a => a.role).ToList();
            WriteDataToFile(roles, new RoleDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the basiccasts
            file = Path.Combine(targetPath, "basiccasts.csv");
            // Basic casts are limited to the published roles and exported seasons gathered above,
            // and to published entries.
            var basicCastFilter = new BasicCastFilter
            {
                Roles = roles,
                Seasons = seasons,
                OnlyPublished = true
            };
            // The basic casts are written here and read again by GetPersonIds.
            var basicCasts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, basicCastFilter);
            WriteDataToFile(basicCasts, new BasicCastDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the bjbdepartments
            file = Path.Combine(targetPath, "bjbdepartments.csv");
            var bjbDepartments = new ts_DataBuehnenJahrbuchDepartment_C(ts_evt.aktConnection);
            WriteDataToFile(bjbDepartments, new BuehnenJahrbuchDepartmentDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the bjbsubdivisions
            file = Path.Combine(targetPath, "bjbsubdevisions.csv");
            var bjbSubdivisions = new ts_DataBuehnenJahrbuchSubdivision_C(ts_evt.aktConnection);
            WriteDataToFile(bjbSubdivisions, new BuehnenJahrbuchSubdivisionDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the bjbfunctions
            file = Path.Combine(targetPath, "bjbfunctions.csv");
            var bjbFunctions = new ts_DataBuehnenJahrbuchFunction_C(ts_evt.aktConnection);
            WriteDataToFile(bjbFunctions, new BuehnenJahrbuchFunctionDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the bjbform
            file = Path.Combine(targetPath, "bjbforms.csv");
            var bjbForms = new ts_DataBuehnenJahrbuchForm_C(ts_evt.aktConnection);
            WriteDataToFile(bjbForms, new BuehnenJahrbuchFormDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the bjbpersonsfunctions
            var bjbContracts = new ts_DataPersContract_C(ts_evt.aktConnection, new ContractFilter { CompanyOrPerson = PersonFilter.CompanyPerson.Person, Period = period, ActiveInactiveFilter = FilterActiveInactivePersons.OnlyActivePersons })
                .Where(c => c.BJBAufgabeNr.HasValue).ToList();
            // Only person contracts (not companies) that are active in the period and have
            // BJBAufgabeNr set are kept. The list also feeds the person id collection.
            file = Path.Combine(targetPath, "bjbpersonsfunctions.csv");
            WriteDataToFile(bjbContracts, new BuehnenJahrbuchPersonsFunctionsDataBuilder(), file);
            exportedFiles.Add(file);

            // Export person stuff
            var personsWithWebFlag = new ts_DataPersPresse_C(ts_evt.aktConnection, new PersPresseFilter { InWeb = true });
            // Persons are exported only when referenced by a cast, a basic cast or a contract, or
            // when flagged for the web.
            var personIds = GetPersonIds(casts, basicCasts, bjbContracts, personsWithWebFlag);
            var persons = GetPersons(personIds);
            file = Path.Combine(targetPath, "persons.csv");
            WriteDataToFile(persons, new PersonDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the salestates
            var saleStates = new ts_DataVKStatus_C(ts_evt.aktConnection, true);
            file = Path.Combine(targetPath, "salestates.csv");
            WriteDataToFile(saleStates, new SaleStateDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the seasonproductions
            var seasonProductions = GetSeasonProductions(productions, seasons);
            file = Path.Combine(targetPath, "seasonproductions.csv");
            WriteDataToFile(seasonProductions, new SeasonProductionDataBuilder(), file);
            exportedFiles.Add(file);

            // Export the modulegroups
            var moduleGroups = GetModuleGroups();
            file = Path.Combine(targetPath, "modulegroups.csv");
            WriteDataToFile(moduleGroups, new ModuleGroupDataBuilder(), file);
            exportedFiles.Add(file);

            // The returned paths follow the order in which the files were written.
            return new ExportResult
            {
                ExportedFiles = exportedFiles.ToArray()
            };
        }

        private IEnumerable<ts_DataGroup> GetModuleGroups()
        {
            // Module groups are loaded with the constructor's boolean argument set to true.
            return new ts_DataGroup_C(ts_evt.aktConnection, true);
        }

        /// <summary>
        /// Returns the season productions associations for the specified productions and seasons.
        /// </summary>
        private static IEnumerable<ts_DataStueckeSpielzeit> GetSeasonProductions(IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataSpielzeit> seasons)
        {
            // A HashSet of production SNr values gives constant-time lookups while filtering. For
            // example, with productions 3 and 8 exported, an association for production 5 in an
            // exported season is dropped.
            var productionsLookup = new HashSet<int>(productions.Select(p => p.SNr));
            return new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, seasons)
                .Where(ps => productionsLookup.Contains(ps.ProductionId));
        }

        /// <summary>
        /// Writes the specified data to the specified file. The data is converted using the <paramref name="dataBuilder"/> class.
        /// </summary>
        private void WriteDataToFile<TData, TBuilder>(IEnumerable<TData> data, TBuilder dataBuilder, string targetFile) 
            where TBuilder : CsvDataBuilder<TData>
        {
            // The data is materialized first so its count is known for progress reporting. Three
            // items report 0/3 before the file is opened, then 1/3, 2/3 and 3/3, each just before
            // its row is written.
            var dataList = data.ToList();
            var count = dataList.Count;
            var position = 0;
            ReportProgress(position, count);
            // AlwaysDelimit makes KBCsv delimit every value, not only those that need it. The
            // using block disposes the writer, closing the file even if a builder throws.
            using (var csvWriter = new CsvWriter(targetFile) { AlwaysDelimit = true })
            {
                // The header comes from the same builder that produces each row, keeping column
                // order consistent with the data.
                csvWriter.WriteHeaderRecord(dataBuilder.GetHeader());
                foreach (var item in dataList)
                {
                    ReportProgress(++position, count);
                    csvWriter.WriteDataRecord(dataBuilder.GetData(item));
                }
            }
        }

        /// <summary>
        /// Returns the persons associated to the specified list of person ids
        /// </summary>
        private static IList<ts_DataPersonal> GetPersons(IEnumerable<int> personIds)
        {
            // The ids are joined into one comma-separated string. For example, [5, 9, 12] becomes
            // "5,9,12" and is passed to the person filter with PreLoad set.
            var ids = personIds.JoinToString(",", p => p.ToString());
            return new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter(ids) { PreLoad = true });
        }

        /// <summary>
        /// Returns the ids of the persons that are somehow referenced in any of the specified data.
        /// </summary>
        private static int[] GetPersonIds(IEnumerable<ts_DataBesetzung> casts, IEnumerable<ts_DataBesetzungStdSoli> basicCasts, List<ts_DataPersContract> bjbContracts, IEnumerable<ts_DataPersPresse> personsWithWebFlag)
        {
            var bjbContractsPersonIds = bjbContracts.Select(contract => contract.PersNr);
            var castsPersonIds = casts.Select(cast => cast.PersNr);
            // Each basic cast contributes all four person slots, PersNr1 to PersNr4, as separate
            // ids.
            var basicCastsPersonIds = basicCasts.SelectMany(soli => new[] { soli.PersNr1, soli.PersNr2, soli.PersNr3, soli.PersNr4 }, (soli, person) => person);
            // Union removes duplicates and keeps the first occurrence, so the order is cast ids,
            // then basic cast, contract and web-flag ids. For example, casts [7, 7] and a basic
            // cast with 7 and 8 give 7, 8.
            return castsPersonIds.Union(basicCastsPersonIds).Union(bjbContractsPersonIds).Union(personsWithWebFlag.Select(p => p.PNr)).ToArray();
        }

        /// <summary>
        /// Returns the seasons for the specified period.
        /// </summary>
        private static IEnumerable<ts_DataSpielzeit> GetSeasonsData(Zeitraum period)
        {
            // Returns the seasons that overlap the period, not only those contained in it.
            return ts_DataSpielzeit_C.GetOverlappingSeasons(period);
        }

        /// <summary>
        /// Returns the productions for the specified period.
        /// </summary>
        private static ts_DataStueck_C GetProductionsData(Zeitraum period)
        {
            // Queries the overlapping seasons again on its own, independent of the list built in
            // DoExport.
            var seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(period);
            // The filter includes inactive productions and excludes the rehearsal season.
            // LoadStueckeDetails runs before the collection is returned.
            var productions = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter { Seasons = seasons, WithInactive = true, NoRehearsalSeason = true });
            productions.LoadStueckeDetails();
            return productions;
        }
        
        /// <summary>
        /// Returns the activities for the specified period.
        /// </summary>
        private static ts_DataAuff_C GetActivityData(Zeitraum period)
        {
            // Canceled and locked activities are excluded, and base categories are limited by
            // NoKBBase. The Load calls that follow fill the subscriptions, details, press texts,
            // productions and cast report that DoExport reads afterwards.
            var activities = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period){ BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.NoKBBase, WithCanceled = false, WithLocked = false });
            activities.LoadAbo();
            activities.LoadAuffDetails();
            activities.LoadPressetext();
            activities.LoadStuecke(true);
            activities.LoadBesetzungRapport(true, false);
            return activities;
        }
    }
}
