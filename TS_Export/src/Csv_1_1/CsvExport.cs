/*
 * Writes a fixed set of CSV files, one per data kind, into the resolved export directory for the
 * configured period. DoExport loads the main collections first: seasons, productions and
 * activities. It then derives the dependent sets from them: production parts, roles and season
 * productions from productions; press releases, activity subscriptions and casts from activities;
 * basic casts from roles and seasons; persons from casts, basic casts and web-flagged press
 * entries. Because of these dependencies, the steps must run in their current order. Every set is
 * written by WriteDataToFile, which emits a header row from a builder and then one row per item,
 * reporting progress as it goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Extensions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Export.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_1
{
    [ExportPage(typeof(ctrlGeneralSettings))]
    public class CsvExport : CsvActivityExportBase
    {
        public override string Version
        {
            get { return "1.1"; }
        }

        public override string Revision
        {
            get { return "5"; }
        }
        
        public override bool IsObsolete
        {
            get { return true; }
        }

        /// <summary>
        /// Files are written one after another with no error handling, so a failure leaves the
        /// earlier files on disk and returns no ExportResult. The returned paths follow the write
        /// order.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            var exportedFiles = new List<string>();

            var exportDir = settings.GetResolvedExportPath();
            // The directory is created only when it is missing, so an existing directory and its
            // other contents are left as they are.
            if (!Directory.Exists(exportDir))
            {
                Directory.CreateDirectory(exportDir);
            }

            var period = settings.ExportPeriod;

            //Export Seasons
            var seasons = GetSeasonsData(period).ToList();
            var seasonsFile = Path.Combine(exportDir, "seasons.csv");
            WriteDataToFile(seasons, new SeasonDataBuilder(), seasonsFile);
            exportedFiles.Add(seasonsFile);

            //Export Productions
            var productions = GetProductionsData(period);
            var productionFile = Path.Combine(exportDir, "productions.csv");
            WriteDataToFile(productions, new ProductionDataBuilder(), productionFile);
            exportedFiles.Add(productionFile);

            //Export ProductionParts
            var productionParts = productions.SelectMany(p => p.ProductionParts);
            var productionPartFile = Path.Combine(exportDir, "productionparts.csv");
            WriteDataToFile(productionParts, new ProductionPartDataBuilder(), productionPartFile);
            exportedFiles.Add(productionPartFile);

            //Export Activities
            var activities = GetActivityData(period);
            var activityFile = Path.Combine(exportDir, "activities.csv");
            WriteDataToFile(activities, new ActivityDataBuilder(), activityFile);
            exportedFiles.Add(activityFile);

            //Export Pressreleases
            var pressReleasesFile = Path.Combine(exportDir, "pressreleases.csv");
            // Only activities that have a press text not marked NotInPress contribute a row. The
            // query is lazy and runs inside WriteDataToFile.
            var pressReleases = activities
                .Where(activity => activity.Pressetext != null && !activity.Pressetext.NotInPress)
                .Select(activity => activity.Pressetext);
            WriteDataToFile(pressReleases, new PressReleasesDataBuilder(), pressReleasesFile);
            exportedFiles.Add(pressReleasesFile);

            //Export Activitysubscriptions
            var activitysubscriptionFile = Path.Combine(exportDir, "activitysubscriptions.csv");
            // The result selector keeps just the subscription. A subscription attached to two
            // activities therefore appears twice, because SelectMany does not remove duplicates.
            var activitySubscriptions = activities.SelectMany(activity => activity.Subscriptions, (activity, subscription) => subscription);
            WriteDataToFile(activitySubscriptions, new ActivitySubscriptionDataBuilder(), activitysubscriptionFile);
            exportedFiles.Add(activitysubscriptionFile);

            var pricegroupFile = Path.Combine(exportDir, "pricegroups.csv");
            // Price groups are loaded for the period bounds directly rather than derived from the
            // activities.
            var pricegroups = new ts_DataPreise_C(ts_evt.aktConnection, period.Start, period.End);
            WriteDataToFile(pricegroups, new PriceGroupsDataBuilder(), pricegroupFile);
            exportedFiles.Add(pricegroupFile);

            //Export Genres
            var genreFile = Path.Combine(exportDir, "genres.csv");
            // Only work types flagged as Genre are kept from the cached basic data.
            var genres = ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.WorkTyp).Where(n => n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Genre));
            WriteDataToFile(genres, new GenreDataBuilder(), genreFile);
            exportedFiles.Add(genreFile);

            //Export Branches
            var branchFile = Path.Combine(exportDir, "branches.csv");
            var branches = new ts_DataSparte_C(ts_evt.aktConnection, false);
            WriteDataToFile(branches, new BranchDataBuilder(), branchFile);
            exportedFiles.Add(branchFile);

            //Export Stages
            var stageFile = Path.Combine(exportDir, "stages.csv");
            var stages = new ts_DataBuehne_C(ts_evt.aktConnection, period, false);
            WriteDataToFile(stages, new StageDataBuilder(), stageFile);
            exportedFiles.Add(stageFile);

            //Export Subscriptions
            var subscriptionFile = Path.Combine(exportDir, "subscriptions.csv");
            var subscriptions = new ts_DataAbo_C(ts_evt.aktConnection);
            WriteDataToFile(subscriptions, new SubscriptionsDataBuilder(), subscriptionFile);
            exportedFiles.Add(subscriptionFile);

            var seasonsubscriptionFile = Path.Combine(exportDir, "seasonsubscriptions.csv");
            // Season subscriptions are limited to the seasons exported above.
            var seasonsubscriptions = new ts_DataAboSpz_C(ts_evt.aktConnection, seasons);
            WriteDataToFile(seasonsubscriptions, new SeasonSubscriptionsDataBuilder(), seasonsubscriptionFile);
            exportedFiles.Add(seasonsubscriptionFile);

            //Export Casts
            var castFile = Path.Combine(exportDir, "casts.csv");
            // Casts use their own CastExportPeriod but still come only from the loaded activities.
            // For example, an activity inside ExportPeriod whose cast date falls outside
            // CastExportPeriod appears in activities.csv but adds no cast rows. Locked and
            // unpublished casts are dropped. The list is kept because GetPersonIds reads it again.
            var castPeriod = settings.CastExportPeriod;
            var casts = activities
                .GetBesetzungRapport(includeAltPositions: true, withListynummer: false)
                .Where(c => !c.Gesperrt && c.Publish && castPeriod.ContainsDate(c.Datum, false))
                .ToList();
            WriteDataToFile(casts, new CastDataBuilder(), castFile);
            exportedFiles.Add(castFile);

            //Export LeadingTeam
            var leadingTeamFile = Path.Combine(exportDir, "rolecategories.csv");
            // Entries with a negative RollenLtgID are excluded.
            var leadingteams = new ts_DataRolleLeitung_C(ts_evt.aktConnection).Where(r => r.RollenLtgID >= 0);
            WriteDataToFile(leadingteams, new LeadingTeamDataBuilder(), leadingTeamFile);
            exportedFiles.Add(leadingTeamFile);

            //Export ActivityCategories
            var activityCategoryFile = Path.Combine(exportDir, "activitycategories.csv");
            // Only activity categories marked IsPublic are exported.
            var activitycategories = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.AuffTyp).Where(a => a.IsPublic);
            WriteDataToFile(activitycategories, new ActivityCategoryDataBuilder(), activityCategoryFile);
            exportedFiles.Add(activityCategoryFile);

            //Export ContactCategories
            var contactcategoryFile = Path.Combine(exportDir, "contactcategories.csv");
            var contactcategories = new ts_DataContactCategory_C(ts_evt.aktConnection, false);
            WriteDataToFile(contactcategories, new ContactCategoriesDataBuilder(), contactcategoryFile);
            exportedFiles.Add(contactcategoryFile);

            //Export Roles
            var roleFile = Path.Combine(exportDir, "roles.csv");
            // Only published roles are kept. The list is materialised because it also feeds the
            // basic-cast filter below.
            var roles = productions.SelectMany(production => production.Roles, (production, role) => new { production, role }).Where(a => a.role.Publish).Select(a => a.role).ToList();
            WriteDataToFile(roles, new RoleDataBuilder(), roleFile);
            exportedFiles.Add(roleFile);

            //Export BasicCast
            var casttypeFile = Path.Combine(exportDir, "basiccasts.csv");
            // This filter restricts basic casts to the exported roles and seasons, and to
            // published entries only.
            var basicCastfilter = new BasicCastFilter
            {
                Roles = roles,
                Seasons = seasons,
                OnlyPublished = true
            };
            var basicCasts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, basicCastfilter);
            WriteDataToFile(basicCasts, new BasicCastDataBuilder(), casttypeFile);
            exportedFiles.Add(casttypeFile);

            var personsWithWebFlag = new ts_DataPersPresse_C(ts_evt.aktConnection, new PersPresseFilter { InWeb = true });

            //Export Person
            var personFile = Path.Combine(exportDir, "persons.csv");
            // The person set is the union of three sources, so anyone who appears in casts, basic
            // casts or the web-flagged list is exported once.
            var personids = GetPersonIds(casts, basicCasts, personsWithWebFlag);
            var persons = GetPersons(personids);
            WriteDataToFile(persons, new PersonDataBuilder(), personFile);
            exportedFiles.Add(personFile);

            //Export SaleStatus
            var saleStateFile = Path.Combine(exportDir, "salestates.csv");
            var saleStates = new ts_DataVKStatus_C(ts_evt.aktConnection, true);
            WriteDataToFile(saleStates, new SaleStateDataBuilder(), saleStateFile);
            exportedFiles.Add(saleStateFile);

            //Export SeasonProductions
            var seasonProductionFile = Path.Combine(exportDir, "seasonproductions.csv");
            var seasonProductions = GetSeasonProductions(productions, seasons);
            WriteDataToFile(seasonProductions, new SeasonProductionDataBuilder(), seasonProductionFile);
            exportedFiles.Add(seasonProductionFile);

            var result = new ExportResult();
            result.ExportedFiles = exportedFiles.ToArray();
            return result;
        }

        /// <summary>
        /// The HashSet of production numbers gives constant-time membership checks and collapses
        /// duplicate SNr values. Season-production links are loaded for the given seasons and kept
        /// only when their ProductionId belongs to an exported production.
        /// </summary>
        static IEnumerable<ts_DataStueckeSpielzeit> GetSeasonProductions(IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataSpielzeit> seasons)
        {
            var productionsLookup = new HashSet<int>(productions.Select(p => p.SNr));
            return new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, seasons).Where(ps => productionsLookup.Contains(ps.ProductionId));
        }

        /// <summary>
        /// The data is copied to a list first, so the total count is known for progress reporting
        /// and a lazy query is enumerated only once. With three items, progress goes 0, 1, 2, 3,
        /// and each step is reported before its row is written. Empty data still produces a file
        /// with just the header. AlwaysDelimit quotes every field. The using block closes the file
        /// even when writing throws.
        /// </summary>
        void WriteDataToFile<TData, TBuilder>(IEnumerable<TData> data, TBuilder dataBuilder, string targetFile)
            where TBuilder : Core.Export.CsvDataBuilder<TData>
        {
            var list = data.ToList();
            int count = list.Count;
            int pos = 0;
            ReportProgress(pos, count);
            using (var writer = new Kent.Boogaart.KBCsv.CsvWriter(targetFile) { AlwaysDelimit = true })
            {
                writer.WriteHeaderRecord(dataBuilder.GetHeader());
                foreach (var item in list)
                {
                    ReportProgress(++pos, count);
                    writer.WriteDataRecord(dataBuilder.GetData(item));
                }
            }
        }

        static IList<ts_DataPersonal> GetPersons(IEnumerable<int> personIds)
        {
            // The IDs are passed to PersonFilter as a single comma-separated string.
            var ids = personIds.JoinToString(",", p => p.ToString());
            var filter = new PersonFilter(ids) { PreLoad = true };
            IList<ts_DataPersonal> persons = new ts_DataPersonal_C(ts_evt.aktConnection, filter);
            return persons;
        }

        /// <summary>
        /// Union removes duplicates and keeps the order of first appearance. For example, casts 5,
        /// 7, 5, basic-cast slots 7, 9, 11, 12 and web persons 5, 20 give 5, 7, 9, 11, 12, 20. All
        /// four PersNr slots of each basic cast are included as they stand.
        /// </summary>
        static int[] GetPersonIds(IEnumerable<ts_DataBesetzung> casts, IEnumerable<ts_DataBesetzungStdSoli> basicCasts, IEnumerable<ts_DataPersPresse> personsWithWebFlag)
        {
            var personIdsFromCasts = casts.Select(cast => cast.PersNr);
            var personIdsFromSoli = basicCasts.SelectMany(soli => new[] { soli.PersNr1, soli.PersNr2, soli.PersNr3, soli.PersNr4 }, (soli, person) => person);
            return personIdsFromCasts.Union(personIdsFromSoli).Union(personsWithWebFlag.Select(p => p.PNr)).ToArray();
        }

        static IEnumerable<ts_DataSpielzeit> GetSeasonsData(Zeitraum period)
        {
            return ts_DataSpielzeit_C.GetOverlappingSeasons(period);
        }

        static ts_DataStueck_C GetProductionsData(Zeitraum period)
        {
            // Inactive productions are included and rehearsal seasons are excluded. Details are
            // loaded here, so callers receive the collection already populated.
            var productions = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter { Period = period, WithInactive = true, NoRehearsalSeason = true });
            productions.LoadStueckeDetails();
            return productions;
        }

        static ts_DataAuff_C GetActivityData(Zeitraum period)
        {
            // Every base category is requested, while canceled and locked activities are excluded.
            var activities = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period)
            {
                BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.All,
                WithCanceled = false,
                WithLocked = false
            });

            // These loads fill the subscriptions, press texts and cast report that DoExport reads
            // later. The cast report is loaded with the same arguments that DoExport passes to
            // GetBesetzungRapport.
            activities.LoadAbo();
            activities.LoadAuffDetails();
            activities.LoadPressetext();
            activities.LoadStuecke(true);
            activities.LoadBesetzungRapport(includeAltPositions: true, withListynummer: false);

            return activities;
        }
    }
}
