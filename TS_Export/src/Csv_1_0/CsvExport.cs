/*
 * Writes a period's plan data as a set of CSV files into the resolved export directory, one file
 * per kind of record, and returns the written paths. DoExport loads seasons, productions and
 * activities first and derives several later files from those lists (production parts, press
 * texts, activity subscriptions, roles, cast, persons, season productions), so the order of its
 * steps matters. Every file goes through WriteDataToFile, which materializes the records, writes
 * the builder's header and then one row per record while reporting progress. Persons are chosen
 * from the union of cast, basic cast soloists and web-flagged press persons.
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
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.Csv;
using Jalbeno.Export.Forms;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Export.Csv_1_0
{
    [ExportPage(typeof (ctrlGeneralSettings))]
    public class CsvExport : CsvActivityExportBase
    {
        public override string Version
        {
            get { return "1.0"; }
        }

        public override string Revision
        {
            get { return "5"; }
        }

        /// <summary>
        /// Always reports this export as obsolete; no condition is checked.
        /// </summary>
        public override bool IsObsolete
        {
            get { return true; }
        }

        /// <summary>
        /// Performs the export.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            // Each written path is appended in write order, and the array built from this list at
            // the end is the only result of the export.
            List<string> files = new List<string>();
            string targetDirectory = settings.GetResolvedExportPath();

            // The directory is created up front because the CSV writers open their target files
            // directly and would fail on a missing directory; CreateDirectory also creates missing
            // parent folders.
            if (!Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }

            // This period drives seasons, productions, activities, price groups and stages, while
            // the cast file uses its own CastExportPeriod below.
            Zeitraum exportPeriod = settings.ExportPeriod;

            // seasons.csv export
            List<ts_DataSpielzeit> seasons = GetSeasonsData(exportPeriod).ToList();
            // The seasons list is materialized once because it is reused later for season
            // subscriptions, the basic cast filter and season productions.
            string seasonsExportFile = Path.Combine(targetDirectory, "seasons.csv");
            WriteDataToFile(seasons, new SeasonDataBuilder(), seasonsExportFile);
            files.Add(seasonsExportFile);

            // productions.csv export
            ts_DataStueck_C productions = GetProductionsData(exportPeriod);
            string productionsExportFile = Path.Combine(targetDirectory, "productions.csv");
            // The productions collection is kept because production parts, roles and season
            // productions are all derived from it later.
            WriteDataToFile(productions, new ProductionDataBuilder(), productionsExportFile);
            files.Add(productionsExportFile);

            // productionparts.csv export
            var productionParts = productions.SelectMany(p => p.ProductionParts);
            string productionPartsExportFile = Path.Combine(targetDirectory, "productionparts.csv");
            // This SelectMany is lazy; it is only enumerated inside WriteDataToFile, where ToList
            // runs it once.
            WriteDataToFile(productionParts, new ProductionPartDataBuilder(), productionPartsExportFile);
            files.Add(productionPartsExportFile);

            // activities.csv export
            ts_DataAuff_C activities = GetActivityData(exportPeriod);
            string activitiesExportFile = Path.Combine(targetDirectory, "activities.csv");
            // The activities collection was loaded with details, subscriptions, press texts and
            // the cast report, and later steps read those from it.
            WriteDataToFile(activities, new ActivityDataBuilder(), activitiesExportFile);
            files.Add(activitiesExportFile);

            // pressreleases.csv export
            string pressreleasesExportFile = Path.Combine(targetDirectory, "pressreleases.csv");

            // Only activities that have a press text not flagged NotInPress contribute, so an
            // activity with a null Pressetext is skipped instead of causing a null access.
            var pressreleases = from activity in activities
                          where activity.Pressetext != null && activity.Pressetext.NotInPress == false
                          select activity.Pressetext;

            WriteDataToFile(pressreleases, new PressReleasesDataBuilder(), pressreleasesExportFile);
            files.Add(pressreleasesExportFile);

            // activitysubscriptions.csv export
            string activitySubscriptionsExportFile = Path.Combine(targetDirectory, "activitysubscriptions.csv");

            // Flattens the subscriptions of every activity; an activity without subscriptions adds
            // nothing, and duplicates across activities are not removed.
            var activitySubscriptions = from activity in activities
                                        from subscription in activity.Subscriptions
                                        select subscription;

            WriteDataToFile(activitySubscriptions, new ActivitySubscriptionDataBuilder(), activitySubscriptionsExportFile);
            files.Add(activitySubscriptionsExportFile);

            // pricegroups.csv export
            ts_DataPreise_C priceGroups = new ts_DataPreise_C(ts_evt.aktConnection, exportPeriod.Start, exportPeriod.End);
            string priceGroupsExportFile = Path.Combine(targetDirectory, "pricegroups.csv");
            // Price groups are queried for the export period's start and end dates.
            WriteDataToFile(priceGroups, new PriceGroupsDataBuilder(), priceGroupsExportFile);
            files.Add(priceGroupsExportFile);

            // genres.csv export
            var genres = from n in ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.Genre)
                         where n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Play)
                         select n;
            // Only genre types whose WorkTyp carries the Play flag reach this file.
            string genresExportFile = Path.Combine(targetDirectory, "genres.csv");
            WriteDataToFile(genres, new GenreDataBuilder(), genresExportFile);
            files.Add(genresExportFile);

            // branches.csv export            
            ts_DataSparte_C branches = new ts_DataSparte_C(ts_evt.aktConnection, false);
            string branchesExportFile = Path.Combine(targetDirectory, "branches.csv");
            WriteDataToFile(branches, new BranchDataBuilder(), branchesExportFile);
            files.Add(branchesExportFile);

            // stages.csv export            
            ts_DataBuehne_C stages = new ts_DataBuehne_C(ts_evt.aktConnection, exportPeriod, false);
            string stagesExportFile = Path.Combine(targetDirectory, "stages.csv");
            WriteDataToFile(stages, new StageDataBuilder(), stagesExportFile);
            files.Add(stagesExportFile);

            // subscriptions.csv export            
            ts_DataAbo_C subscriptions = new ts_DataAbo_C(ts_evt.aktConnection);
            string subscriptionsExportFile = Path.Combine(targetDirectory, "subscriptions.csv");
            WriteDataToFile(subscriptions, new SubscriptionsDataBuilder(), subscriptionsExportFile);
            files.Add(subscriptionsExportFile);

            // seasonsubscriptions.csv export            
            var seasonSubscriptions = new ts_DataAboSpz_C(ts_evt.aktConnection, seasons);
            string seasonSubscriptionsExportFile = Path.Combine(targetDirectory, "seasonsubscriptions.csv");
            WriteDataToFile(seasonSubscriptions, new SeasonSubscriptionsDataBuilder(), seasonSubscriptionsExportFile);
            files.Add(seasonSubscriptionsExportFile);

            // cast.csv export
            string castExportFile = Path.Combine(targetDirectory, "cast.csv");

            // Cast rows use this separate period, so the cast file can cover a different span than
            // the activities it was read from.
            Zeitraum castPeriod = settings.CastExportPeriod;

            // Keeps cast rows that are not locked, are published and fall on a date inside
            // castPeriod; ToList is needed because the list is written here and read again for
            // person IDs.
            var casts = activities.GetBesetzungRapport(true, false)
                .Where(c => !c.Gesperrt && c.Publish && castPeriod.ContainsDate(c.Datum)).ToList();
            
            WriteDataToFile(casts, new CastDataBuilder(), castExportFile);
                        
            files.Add(castExportFile);

            // leadingteams.csv export
            var leadingTeams = new ts_DataRolleLeitung_C(ts_evt.aktConnection).Where(r => r.RollenLtgID >= 0);
            string leadingTeamsExportFile = Path.Combine(targetDirectory, "leadingteams.csv");
            WriteDataToFile(leadingTeams, new LeadingTeamDataBuilder(), leadingTeamsExportFile);
            files.Add(leadingTeamsExportFile);

            // activitycategories.csv export
            var activityCategories = from a in ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityType) 
                                     where a.IsPublic
                                     select a;
                                   
            // Only activity types marked IsPublic are exported.
            string activityCategoriesExportFile = Path.Combine(targetDirectory, "activitycategories.csv");
            WriteDataToFile(activityCategories, new ActivityCategoryDataBuilder(), activityCategoriesExportFile);
            files.Add(activityCategoriesExportFile);

            // contactcategories.csv export
            var contactCategories = new ts_DataContactCategory_C(ts_evt.aktConnection, false);
            string contactCategoriesExportFile = Path.Combine(targetDirectory, "contactcategories.csv");
            WriteDataToFile(contactCategories, new ContactCategoriesDataBuilder(), contactCategoriesExportFile);
            files.Add(contactCategoriesExportFile);

            // roles.csv export
            string rolesExportFile = Path.Combine(targetDirectory, "roles.csv");
            // Only published roles of the exported productions are kept, and the list is
            // materialized because it also feeds the basic cast filter below.
            List<ts_DataBesetzungStd> roles = (from p in productions from role in p.Roles where role.Publish select role).ToList();
            WriteDataToFile(roles, new RoleDataBuilder(), rolesExportFile);
            files.Add(rolesExportFile);

            // basiccastsoloists.csv export
            string basicCastSoloistsExportFile = Path.Combine(targetDirectory, "basiccastsoloists.csv");
            // Restricts basic cast soloists to the published roles and exported seasons, and to
            // published entries only.
            var basicCastFilter = new BasicCastFilter { Roles = roles, Seasons = seasons, OnlyPublished = true };
            var basicCastSoloists = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, basicCastFilter);
            WriteDataToFile(basicCastSoloists, new BasicCastSoloistsDataBuilder(), basicCastSoloistsExportFile);
            files.Add(basicCastSoloistsExportFile);

            // persons.csv export
            var personFilter = new PersPresseFilter { InWeb = true };
            var personsWithWebFlag = new ts_DataPersPresse_C(ts_evt.aktConnection, personFilter);
            // Person IDs must be gathered before persons can be loaded, so this step depends on
            // casts and basicCastSoloists being complete.
            int[] personIds = GetPersonIds(casts, basicCastSoloists, personsWithWebFlag);
            var persons = GetPersons(personIds);
            string personsExportFile = Path.Combine(targetDirectory, "persons.csv");
            WriteDataToFile(persons, new PersonsDataBuilder(), personsExportFile);
            files.Add(personsExportFile);

            // salestates.csv export
            var saleStates = new ts_DataVKStatus_C(ts_evt.aktConnection, true);
            string saleStatesExportFile = Path.Combine(targetDirectory, "salestates.csv");
            WriteDataToFile(saleStates, new SaleStateDataBuilder(), saleStatesExportFile);
            files.Add(saleStatesExportFile);

            //seasonproductions.csv
            var seasonProductions = GetSeasonProductions(productions, seasons);
            // Season-production links are limited to productions exported above, keeping this file
            // consistent with productions.csv.
            string seasonProductionsExportFile = Path.Combine(targetDirectory, "seasonproductions.csv");
            WriteDataToFile(seasonProductions, new SeasonProductionDataBuilder(), seasonProductionsExportFile);
            files.Add(seasonProductionsExportFile);

            // Paths appear in the order the files were written.
            return new ExportResult { ExportedFiles = files.ToArray() };
        }

        /// <summary>
        /// Loads the season-production links for the given seasons and keeps only those whose
        /// ProductionId matches an exported production's SNr; with productions 4 and 9, a link with
        /// ProductionId 7 is dropped.
        /// </summary>
        private static IEnumerable<ts_DataStueckeSpielzeit> GetSeasonProductions(IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataSpielzeit> seasons)
        {
            // A HashSet gives constant-time membership checks for the filter and ignores duplicate
            // SNr values.
            var productionsLookup = new HashSet<int>(productions.Select(p => p.SNr));
            return from ps in new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, seasons)
                   where productionsLookup.Contains(ps.ProductionId)
                   select ps;
        }

        /// <summary>
        /// Writes the content of an object collection to a given text file.
        /// </summary>
        /// <typeparam name="TData">The type of the data.</typeparam>
        /// <typeparam name="TBuilder">The type of the builder.</typeparam>
        /// <param name="data">The data.</param>
        /// <param name="dataBuilder">The data builder.</param>
        /// <param name="targetFile">The target file.</param>
        private void WriteDataToFile<TData, TBuilder>(IEnumerable<TData> data, TBuilder dataBuilder, string targetFile)
                where TBuilder : CsvDataBuilder<TData>
        {
            // Materializing first lets the total be known for progress reporting and ensures lazy
            // queries run only once.
            List<TData> importantData = data.ToList();
            int count = importantData.Count;
            int currentCount = 0;
            // Progress starts at zero of count before any row is written.
            ReportProgress(currentCount, count);

            // AlwaysDelimit makes the writer enclose every value in delimiters even when not
            // required; the using block disposes the writer so the file is closed even if a row
            // fails, and an empty collection still produces a file with just the header.
            using (var writer = new CsvWriter(targetFile) {AlwaysDelimit = true})
            {
                writer.WriteHeaderRecord(dataBuilder.GetHeader());

                foreach (var d in importantData)
                {
                    // The pre-increment reports 1 through count, so the last row reports count of
                    // count.
                    ReportProgress(++currentCount, count);
                    writer.WriteDataRecord(dataBuilder.GetData(d));
                }
            }
        }

        /// <summary>
        /// Joins the IDs into a comma-separated list, for example 3, 17 and 42 become "3,17,42",
        /// and passes it to a PersonFilter with PreLoad set.
        /// </summary>
        private static IList<ts_DataPersonal> GetPersons(IEnumerable<int> personIds)
        {
            string filterOption = personIds.JoinToString(",", pno => pno.ToString());

            var persons = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter(filterOption) {PreLoad = true});
            return persons;
        }

        /// <summary>
        /// Combines person numbers from cast rows, from basic cast soloists and from web-flagged
        /// press persons; Union drops duplicates and keeps first-seen order, so casts 5 and 8, a
        /// soloist with 8, 12, 12, 20 and web persons 5 and 31 yield 5, 8, 12, 20, 31.
        /// </summary>
        private static int[] GetPersonIds(IEnumerable<ts_DataBesetzung> casts, IEnumerable<ts_DataBesetzungStdSoli> basicCasts, IEnumerable<ts_DataPersPresse> personsWithWebFlag)
        {
            var castPersonIds = casts.Select(cast => cast.PersNr);
            // Each soloist record contributes all four person fields, so one record yields four
            // values before duplicates are removed.
            var basicCastPersonIds = basicCasts.SelectMany(soli => new[] {soli.PersNr1, soli.PersNr2, soli.PersNr3, soli.PersNr4}, (soli, person) => person);
            var personIdsWithWebFlag = personsWithWebFlag.Select(p => p.PNr);

            return castPersonIds
                .Union(basicCastPersonIds)
                .Union(personIdsWithWebFlag)
                .ToArray();
        }

        /// <summary>
        /// Gets the seasons data for the given period.
        /// </summary>
        /// <param name="period">The period.</param>
        private static IEnumerable<ts_DataSpielzeit> GetSeasonsData(Zeitraum period)
        {
            // Delegates to GetOverlappingSeasons with the export period; DoExport materializes the
            // result.
            return ts_DataSpielzeit_C.GetOverlappingSeasons(period);
        }

        /// <summary>
        /// Gets the productions data for the given period.
        /// </summary>
        /// <param name="period">The period.</param>
        private static ts_DataStueck_C GetProductionsData(Zeitraum period)
        {
            // The filter uses the export period, includes inactive productions and sets
            // NoRehearsalSeason; the details are loaded before returning so the collection is
            // complete when DoExport reads from it.
            var productions = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter
                {
                    Period = period,
                    WithInactive = true,
                    NoRehearsalSeason = true
                });
            productions.LoadStueckeDetails();
            return productions;
        }

        /// <summary>
        /// Gets the activity data for the given period.
        /// </summary>
        /// <param name="period">The period.</param>
        private static ts_DataAuff_C GetActivityData(Zeitraum period)
        {
            // Activities are limited to the plan base category and exclude canceled and locked
            // ones; the Load calls that follow run before returning because DoExport later reads
            // subscriptions, press texts and the cast report from this collection.
            var activities = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period)
                {
                    BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.Plan,
                    WithCanceled = false,
                    WithLocked = false
                });
            activities.LoadAbo();
            activities.LoadAuffDetails();
            activities.LoadPressetext();
            activities.LoadStuecke(true);
            activities.LoadBesetzungRapport(true);
            return activities;
        }
    }
}
