/*
 * Exports theatre planning data for a period as version 1.2 of a CSV set, writing one file per
 * data kind into the resolved export folder and returning the file paths in the order they were
 * written. DoExport loads each data set, often from the current connection or the basic cache, and
 * passes it with a matching builder to WriteDataToFile, which writes a header row and one row per
 * item. Seasons, productions, activities, published casts, roles and contracts are kept in locals
 * because later files derive from them. The persons file comes after the casts, basic casts and
 * contract files because its ids are collected from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.Csv;
using Jalbeno.Export.Forms;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.Csv_1_2
{
    [ExportPage(typeof(ctrlGeneralSettings), 0)]
    public class CsvExport : CsvActivityExportBase
    {
        /// <summary>
        /// Version and revision identify this export as 1.2 revision 3, and IsObsolete reports it
        /// as obsolete.
        /// </summary>
        public override string Version
        {
            get { return "1.2"; }
        }

        public override string Revision
        {
            get { return "3"; }
        }

        public override bool IsObsolete
        {
            get { return true; }
        }

        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            var targetDir = settings.GetResolvedExportPath();
            // The folder is created first because every following write opens a file directly
            // under targetDir.
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }


            var exportedFiles = new List<string>();
            var period = settings.ExportPeriod;

            // Seasons are materialised once because the same list is used again for season
            // subscriptions, the basic cast filter and season productions.
            var seasons = GetSeasonsData(period).ToList();
            var seasonFile = Path.Combine(targetDir, "seasons.csv");
            WriteDataToFile<ts_DataSpielzeit, SeasonDataBuilder>(seasons, new SeasonDataBuilder(), seasonFile);
            exportedFiles.Add(seasonFile);

            // This collection is read several more times, for production parts, roles and season
            // productions, so its details are loaded only once inside GetProductionsData.
            var productions = GetProductionsData(period);
            var productionsFile = Path.Combine(targetDir, "productions.csv");
            WriteDataToFile<ts_DataStueck, ProductionDataBuilder>(productions, new ProductionDataBuilder(), productionsFile);
            exportedFiles.Add(productionsFile);
				
            // Parts are flattened from the exported productions, so productionparts.csv covers the
            // same productions as productions.csv; WriteDataToFile enumerates the query into a
            // list.
            var productionParts = productions.SelectMany(p => p.ProductionParts);
            var productionPartsFile = Path.Combine(targetDir, "productionparts.csv");
            WriteDataToFile<ts_DataStueckeTeil, ProductionPartDataBuilder>(productionParts, new ProductionPartDataBuilder(), productionPartsFile);
            exportedFiles.Add(productionPartsFile);

            // Activities feed the press release, activity subscription and cast files, so they are
            // loaded once with everything those files read.
            var activities = GetActivityData(period);
            var activityFile = Path.Combine(targetDir, "activities.csv");
            WriteDataToFile<ts_DataAuff, ActivityDataBuilder>(activities, new ActivityDataBuilder(), activityFile);
            exportedFiles.Add(activityFile);

            var pressFile = Path.Combine(targetDir, "pressreleases.csv");

            // Only activities that have a press text not flagged NotInPress contribute a row, one
            // press text per activity.
            var press = activities
                .Where(activity => activity.Pressetext != null && !activity.Pressetext.NotInPress)
                .Select(activity => activity.Pressetext);
            WriteDataToFile<ts_DataPressetext, PressReleasesDataBuilder>(press, new PressReleasesDataBuilder(), pressFile);
            exportedFiles.Add(pressFile);

            var subscriptimeFile = Path.Combine(targetDir, "activitysubscriptions.csv");
            // Each activity's subscriptions become rows of their own, so an activity with two
            // subscriptions adds two rows.
            var subscriptions = activities.SelectMany(activity => activity.Subscriptions, (activity, subscription) => subscription);
            WriteDataToFile<ts_DataAbo_Auff, ActivitySubscriptionDataBuilder>(subscriptions, new ActivitySubscriptionDataBuilder(), subscriptimeFile);
            exportedFiles.Add(subscriptimeFile);

            // Price groups are fetched for the export period's start and end dates.
            var priceListData = new ts_DataPreise_C(ts_evt.aktConnection, period.Start, period.End);
            var priceListFile = Path.Combine(targetDir, "pricegroups.csv");
            WriteDataToFile<ts_DataPreise, PriceGroupsDataBuilder>(priceListData, new PriceGroupsDataBuilder(), priceListFile);
            exportedFiles.Add(priceListFile);

            // Genres are read from the basic cache instead of the database and kept only when
            // their work type is flagged as Production.
            IEnumerable<ts_DataTyp> genres = ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.Genre).Where(n => n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Production));
            var genreFile = Path.Combine(targetDir, "genres.csv");
            WriteDataToFile<ts_DataTyp, GenreDataBuilder>(genres, new GenreDataBuilder(), genreFile);
            exportedFiles.Add(genreFile);

            var branchData = new ts_DataSparte_C(ts_evt.aktConnection, false);
            var branchFile = Path.Combine(targetDir, "branches.csv");
            WriteDataToFile<ts_DataSparte, BranchDataBuilder>(branchData, new BranchDataBuilder(), branchFile);
            exportedFiles.Add(branchFile);

            var stagesData = new ts_DataBuehne_C(ts_evt.aktConnection, period, false);
            var stagesFile = Path.Combine(targetDir, "stages.csv");
            WriteDataToFile<ts_DataBuehne, StageDataBuilder>(stagesData, new StageDataBuilder(), stagesFile);
            exportedFiles.Add(stagesFile);
            
            var subscriptionsData = new ts_DataAbo_C(ts_evt.aktConnection);
            var subscriptionsFile = Path.Combine(targetDir, "subscriptions.csv");
            WriteDataToFile<ts_DataAbo, SubscriptionsDataBuilder>(subscriptionsData, new SubscriptionsDataBuilder(), subscriptionsFile);
            exportedFiles.Add(subscriptionsFile);

            var seasonSubscriptionData = new ts_DataAboSpz_C(ts_evt.aktConnection, seasons);
            var seasonSubscriptionFile = Path.Combine(targetDir, "seasonsubscriptions.csv");
            WriteDataToFile<ts_DataAboSpz, SeasonSubscriptionsDataBuilder>(seasonSubscriptionData, new SeasonSubscriptionsDataBuilder(), seasonSubscriptionFile);
            exportedFiles.Add(seasonSubscriptionFile);

            var castFile = Path.Combine(targetDir, "casts.csv");
            var castPeriod = settings.CastExportPeriod;
            // Casts are checked against the separate cast export period rather than the export
            // period, and locked or unpublished entries are dropped; the list is materialised
            // because GetPersonIds reads it again.
            var publishedCasts = activities.GetBesetzungRapport(true, false)
                .Where(c => !c.Gesperrt && c.Publish && castPeriod.ContainsDate(c.Datum, false))
                .ToList();
            WriteDataToFile<ts_DataBesetzung, CastDataBuilder>(publishedCasts, new CastDataBuilder(), castFile);
            exportedFiles.Add(castFile);

            // Only entries with a non-negative RollenLtgID are exported; they are written with
            // LeadingTeamDataBuilder into rolecategories.csv.
            var leadingTeamData = new ts_DataRolleLeitung_C(ts_evt.aktConnection).Where(r => r.RollenLtgID >= 0);
            var leadingTeamFile = Path.Combine(targetDir, "rolecategories.csv");
            WriteDataToFile<ts_DataRolleLeitung, LeadingTeamDataBuilder>(leadingTeamData, new LeadingTeamDataBuilder(), leadingTeamFile);
            exportedFiles.Add(leadingTeamFile);

            // Only activity categories marked public are exported.
            var categories = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityCategory).Where(a => a.IsPublic);
            var activityCategoriesFile = Path.Combine(targetDir, "activitycategories.csv");
            WriteDataToFile<ts_DataAuffTyp, ActivityCategoryDataBuilder>(categories, new ActivityCategoryDataBuilder(), activityCategoriesFile);
            exportedFiles.Add(activityCategoriesFile);

            var contactCategoriesData = new ts_DataContactCategory_C(ts_evt.aktConnection, false);
            var contactCategoriesFile = Path.Combine(targetDir, "contactcategories.csv");
            WriteDataToFile<ts_DataContactCategory, ContactCategoriesDataBuilder>(contactCategoriesData, new ContactCategoriesDataBuilder(), contactCategoriesFile);
            exportedFiles.Add(contactCategoriesFile);

            var rolesFile = Path.Combine(targetDir, "roles.csv");
            // The anonymous pair carries the production only through the filter; just published
            // roles remain, and the list is materialised because it also feeds the basic cast
            // filter.
            var roles = 
                productions
                .SelectMany(production => production.Roles, (production, role) => new {production, role})
                .Where(a => a.role.Publish)
                .Select(a => a.role)
                .ToList();
            WriteDataToFile<ts_DataBesetzungStd, RoleDataBuilder>(roles, new RoleDataBuilder(), rolesFile);
            exportedFiles.Add(rolesFile);

            var casts = Path.Combine(targetDir, "basiccasts.csv");
            // Basic casts are restricted to the exported roles and seasons, and to published
            // entries.
            var patternCastSearch = new BasicCastFilter()
            {
                Roles = roles,
                Seasons = seasons,
                OnlyPublished = true
            };
            var patternCast = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, patternCastSearch);
            WriteDataToFile<ts_DataBesetzungStdSoli, BasicCastDataBuilder>(patternCast, new BasicCastDataBuilder(), casts);
            exportedFiles.Add(casts);

            var bjbDepartments = Path.Combine(targetDir, "bjbdepartments.csv");
            var bjbDepData = new ts_DataBuehnenJahrbuchDepartment_C(ts_evt.aktConnection, false);
            WriteDataToFile<ts_DataBuehnenJahrbuchDepartment, BuehnenJahrbuchDepartmentDataBuilder>(bjbDepData, new BuehnenJahrbuchDepartmentDataBuilder(), bjbDepartments);
            exportedFiles.Add(bjbDepartments);

            var bjbSubDivisions = Path.Combine(targetDir, "bjbsubdevisions.csv");
            var bjbSubDivisionsData = new ts_DataBuehnenJahrbuchSubdivision_C(ts_evt.aktConnection, false);
            WriteDataToFile<ts_DataBuehnenJahrbuchSubdivision, BuehnenJahrbuchSubdivisionDataBuilder>(bjbSubDivisionsData, new BuehnenJahrbuchSubdivisionDataBuilder(), bjbSubDivisions);
            exportedFiles.Add(bjbSubDivisions);

            var bjbFunctions = Path.Combine(targetDir, "bjbfunctions.csv");
            var bjbFunctionsData = new ts_DataBuehnenJahrbuchFunction_C(ts_evt.aktConnection, false);
            WriteDataToFile<ts_DataBuehnenJahrbuchFunction, BuehnenJahrbuchFunctionDataBuilder>(bjbFunctionsData, new BuehnenJahrbuchFunctionDataBuilder(), bjbFunctions);
            exportedFiles.Add(bjbFunctions);

            var bjbForms = Path.Combine(targetDir, "bjbforms.csv");
            var bjbFormsdata = new ts_DataBuehnenJahrbuchForm_C(ts_evt.aktConnection, false);
            WriteDataToFile<ts_DataBuehnenJahrbuchForm, BuehnenJahrbuchFormDataBuilder>(bjbFormsdata, new BuehnenJahrbuchFormDataBuilder(), bjbForms);
            exportedFiles.Add(bjbForms);

            var bjbPersonFunctionsCsv = Path.Combine(targetDir, "bjbpersonsfunctions.csv");
            var filterBjb = new ContractFilter() {CompanyOrPerson = PersonFilter.CompanyPerson.PersonWithContract, Period = period, ActiveInactiveFilter = FilterActiveInactivePersons.OnlyActive};
            // Only active persons with a contract in the period whose BJBAufgabeNr is set are
            // kept; the list is reused for the person ids.
            var bjbPersonFunctions = new ts_DataPersContract_C(ts_evt.aktConnection, filterBjb).Where(c => c.BJBAufgabeNr != null).ToList();
            WriteDataToFile<ts_DataPersContract, BuehnenJahrbuchPersonsFunctionsDataBuilder>(bjbPersonFunctions, new BuehnenJahrbuchPersonsFunctionsDataBuilder(), bjbPersonFunctionsCsv);
            exportedFiles.Add(bjbPersonFunctionsCsv);

            // Persons flagged for the web are added to the person set even if they appear in no
            // cast or contract.
            var personsWithWeb = new ts_DataPersPresse_C(ts_evt.aktConnection, new PersPresseFilter() {InWeb = true});
		    
            // This must follow the cast, basic cast and contract steps, since their results are
            // the id sources together with the web flag list.
            var personIds = GetPersonIds(casts: publishedCasts, basicCasts: patternCast, bjbContracts: bjbPersonFunctions, personsWithWebFlag: personsWithWeb);
            var persons = GetPersons(personIds);
            var personsFile = Path.Combine(targetDir, "persons.csv");
            WriteDataToFile<ts_DataPersonal, PersonDataBuilder>(persons, new PersonDataBuilder(), personsFile);
            exportedFiles.Add(personsFile);

            var saleStatesData = new ts_DataVKStatus_C(ts_evt.aktConnection, true);
            var saleStatesFile = Path.Combine(targetDir, "salestates.csv");
            WriteDataToFile<ts_DataVKStatus, SaleStateDataBuilder>(saleStatesData, new SaleStateDataBuilder(), saleStatesFile);
            exportedFiles.Add(saleStatesFile);

            // Season productions are limited to the exported productions and seasons.
            var seasonProductionsData = GetSeasonProductions(productions, seasons);
            var seasonProductionsFile = Path.Combine(targetDir, "seasonproductions.csv");
            WriteDataToFile<ts_DataStueckeSpielzeit, SeasonProductionDataBuilder>(seasonProductionsData, new SeasonProductionDataBuilder(), seasonProductionsFile);
            exportedFiles.Add(seasonProductionsFile);

            // ExportedFiles keeps the write order, with seasons.csv first and
            // seasonproductions.csv last.
            return new ExportResult() {ExportedFiles = exportedFiles.ToArray()};
        }

        #region DataShit

        /// <summary>
        /// Returns season-production links for the given seasons whose production id belongs to one
        /// of the given productions.
        /// </summary>
        private static IEnumerable<ts_DataStueckeSpielzeit> GetSeasonProductions(IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataSpielzeit> seasons)
        {
            // Production numbers go into a hash set so each link is tested with a lookup instead
            // of a scan of the production list.
            var productionsLookup = new HashSet<int>(productions.Select(p => p.SNr));
            return from ps in new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, seasons) 
                   where productionsLookup.Contains(ps.ProductionId) 
                   select ps;
        }

        /// <summary>
        /// Writes one CSV file: a header from the builder, then one record per item, reporting
        /// progress as it goes.
        /// </summary>
        private void WriteDataToFile<TData, TBuilder>(IEnumerable<TData> data, TBuilder dataBuilder, string targetFile)
            where TBuilder : Jalbeno.Core.Export.CsvDataBuilder<TData>
        {
            // Materialising first gives the row count before writing and ensures a lazy query is
            // enumerated only once.
            var dataList = data.ToList();
            int count = dataList.Count;
            int progress = 0;
            // The first report is 0 of count, so an empty set still reports once and leaves a file
            // holding only the header.
            ReportProgress(progress, count);
            // AlwaysDelimit quotes every field; the using block closes the file even when a
            // builder throws, leaving the rows written so far.
            using (var csv = new Kent.Boogaart.KBCsv.CsvWriter(targetFile) {AlwaysDelimit = true})
            {
                csv.WriteHeaderRecord(dataBuilder.GetHeader());
                foreach (TData dataRow in dataList)
                {
                    // Progress is incremented before each row, so three rows report 0, 1, 2 and 3
                    // of 3.
                    ReportProgress(++progress, count);
                    csv.WriteDataRecord(dataBuilder.GetData(dataRow));
                }
            }
        }
		#endregion
		
		#region PersonDataProvider

		/// <summary>
		/// Loads the persons whose ids are given, through a filter built from the id list.
		/// </summary>
		private static IList<ts_DataPersonal> GetPersons(IEnumerable<int> personIds)
		{
			// Ids are joined into one comma-separated string; for example ids 12, 40 and 7 give
			// "12,40,7", and no ids give an empty string.
			string whereClause = personIds.JoinToString(",", p => p.ToString());
            var preload = new PersonFilter(whereClause) { PreLoad = true };
            var persons = new ts_DataPersonal_C(ts_evt.aktConnection, preload);
			return persons;
		}
		
		/// <summary>
		/// Collects person ids referenced by casts, basic cast slots, Bühnenjahrbuch contracts and
		/// the web flag list.
		/// </summary>
		private static int[] GetPersonIds(
			IEnumerable<ts_DataBesetzung> casts, 
			IEnumerable<ts_DataBesetzungStdSoli> basicCasts,
			List<ts_DataPersContract> bjbContracts,
			IEnumerable<ts_DataPersPresse> personsWithWebFlag)
		{
			IEnumerable<int> bjbPersonids = from contract in bjbContracts select contract.PersNr;
			IEnumerable<int> personIds = from cast in casts select cast.PersNr;
		    // Every basic cast contributes its four slots whatever they hold, so one basic cast
		    // yields four ids before duplicates are removed.
		    IEnumerable<int> patternCastPersonIds =
		        from soli in basicCasts
                from person in new[] { soli.PersNr1, soli.PersNr2, soli.PersNr3, soli.PersNr4 }
		        select person;
            // Union drops duplicates and keeps first-seen order, so casts 3 and 5 with contracts 5
            // and 8 give 3, 5, 8.
            return personIds.Union(patternCastPersonIds).Union(bjbPersonids).Union(from p in personsWithWebFlag select p.PNr).ToArray();
		}

        #endregion

        #region SeasonDataProvider

        /// <summary>
        /// Returns the seasons that overlap the period.
        /// </summary>
        private static IEnumerable<ts_DataSpielzeit> GetSeasonsData(Zeitraum period)
        {
            var spielzeiten = ts_DataSpielzeit_C.GetOverlappingSeasons(period);
            
            return spielzeiten;
        }

        #endregion
        #region ProductionDataProvider

        private static ts_DataStueck_C GetProductionsData(Zeitraum period)
        {
            // Seasons are fetched again with the same overlap rule, so the production filter
            // matches seasons.csv.
            IEnumerable<ts_DataSpielzeit> spielzeiten = ts_DataSpielzeit_C.GetOverlappingSeasons(period);
            // Inactive productions are included and rehearsal seasons are excluded.
            var productions = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter { Seasons = spielzeiten, WithInactive = true, NoRehearsalSeason = true });
            // Details are loaded before returning, so DoExport receives a ready collection.
            productions.LoadStueckeDetails();
            return productions;
        }

        #endregion
        #region ActivityDataProvider
        /// <summary>
        /// Loads the activities of the period with the parts that DoExport reads later.
        /// </summary>
        private static ts_DataAuff_C GetActivityData(Zeitraum period)
        {
            // Cancelled and locked activities are excluded, so no file derived from activities
            // contains them.
            var auff = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period)
            {
                BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.All2,
                WithCanceled = false, WithLocked = false
            });
            // Each load matches a later use: subscriptions, press texts, and a cast report loaded
            // with the same arguments that DoExport passes to GetBesetzungRapport.
            auff.LoadAbo();
            auff.LoadAuffDetails();
            auff.LoadPressetext();
            auff.LoadStuecke(true);
            auff.LoadBesetzungRapport(true, false);
            return auff;
        }
        #endregion
    }
}
