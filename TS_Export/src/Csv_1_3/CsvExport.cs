/*
 * Writes a fixed set of CSV files for one export period into a single folder: seasons,
 * productions, activities, casts, persons and their reference lists. DoExport loads each data set
 * through the data-layer collections, filters it, and passes it to WriteDataToFile together with a
 * builder that supplies the header and the row values. The path of every written file is collected
 * and returned in the ExportResult. Later steps reuse earlier results, so the order in DoExport
 * matters: productions feed production parts, roles and season productions, and activities feed
 * press releases, subscriptions and casts. Casts, basic casts, contracts and web-flagged press
 * entries together decide which persons are written.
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
using Jalbeno.Export.Csv;
using Jalbeno.Export.Forms;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.Csv_1_3
{
  [ExportPage(typeof(ctrlGeneralSettings))]
  public class CsvExport : CsvActivityExportBase
  {
    public override string Version
    {
      get
      {
        return "1.3";
      }
    }

    public override string Revision
    {
      get
      {
        return "3";
      }
    }

    /// <summary>
    /// Always reports true for this exporter; nothing in this class changes its behaviour based on
    /// the flag.
    /// </summary>
    public override bool IsObsolete
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Runs every export step in sequence without any try/catch. An exception in any step stops the
    /// export, leaves the files already written on disk and returns no ExportResult.
    /// </summary>
    public override ExportResult DoExport(ts_DataPlanExport settings)
    {
      List<string> exportedFiles = new List<string>();
      string exportFolder = settings.GetResolvedExportPath();
      
      if (!Directory.Exists(exportFolder))
      {
        Directory.CreateDirectory(exportFolder);
      }

      Zeitraum exportPeriod = settings.ExportPeriod;
      // Materialised once because the same season list is reused later for season subscriptions,
      // the basic cast filter and season productions.
      List<ts_DataSpielzeit> seasons = GetSeasonsData(exportPeriod).ToList();
      string seasonsFile = Path.Combine(exportFolder, "seasons.csv");
      WriteDataToFile<ts_DataSpielzeit, SeasonDataBuilder>(seasons, new SeasonDataBuilder(), seasonsFile);
      exportedFiles.Add(seasonsFile);

      // The productions come back with their details loaded, and this collection is reused later
      // for production parts, roles and season productions.
      ts_DataStueck_C productions = GetProductionsData(exportPeriod);
      string productionsFile = Path.Combine(exportFolder, "productions.csv");
      WriteDataToFile<ts_DataStueck, ProductionDataBuilder>(productions, new ProductionDataBuilder(), productionsFile);
      exportedFiles.Add(productionsFile);

      // Flattens the parts of all exported productions into one file; a production without parts
      // adds no rows.
      IEnumerable<ts_DataStueckeTeil> productionParts = productions.SelectMany(p => p.ProductionParts);
      string productionPartsFile = Path.Combine(exportFolder, "productionparts.csv");
      WriteDataToFile<ts_DataStueckeTeil, ProductionPartDataBuilder>(productionParts, new ProductionPartDataBuilder(), productionPartsFile);
      exportedFiles.Add(productionPartsFile);

      ts_DataAuff_C activities = GetActivityData(exportPeriod);
      string activitiesFile = Path.Combine(exportFolder, "activities.csv");
      WriteDataToFile<ts_DataAuff, ActivityDataBuilder>(activities, new ActivityDataBuilder(), activitiesFile);
      exportedFiles.Add(activitiesFile);

      string pressReleases = Path.Combine(exportFolder, "pressreleases.csv");

      // Only activities that have a press text not marked NotInPress contribute, and the press
      // text object itself is exported, not the activity.
      IEnumerable<ts_DataPressetext> pressItems = activities
          .Where(activity => activity.Pressetext != null && activity.Pressetext.NotInPress == false)
          .Select(activity => activity.Pressetext);

      WriteDataToFile<ts_DataPressetext, PressReleasesDataBuilder>(pressItems, new PressReleasesDataBuilder(), pressReleases);
      exportedFiles.Add(pressReleases);

      string activitySubscriptionsFile = Path.Combine(exportFolder, "activitysubscriptions.csv");

      // The result selector just returns the subscription, so this simply flattens the
      // subscriptions of all exported activities.
      IEnumerable<ts_DataAbo_Auff> subscriptions = activities.SelectMany(activity => activity.Subscriptions, (activity, subscription) => subscription);
      WriteDataToFile<ts_DataAbo_Auff, ActivitySubscriptionDataBuilder>(subscriptions, new ActivitySubscriptionDataBuilder(), activitySubscriptionsFile);
      exportedFiles.Add(activitySubscriptionsFile);

      // Price tables are loaded for the start and end of the export period, not for the seasons.
      ts_DataPreise_C priceTables = new ts_DataPreise_C(ts_evt.aktConnection, exportPeriod.Start, exportPeriod.End);

      string priceTablesFile = Path.Combine(exportFolder, "pricegroups.csv");
      WriteDataToFile<ts_DataPreise, PriceGroupsDataBuilder>(priceTables, new PriceGroupsDataBuilder(), priceTablesFile);
      exportedFiles.Add(priceTablesFile);

      // Genres come from the basic cache, and only those whose WorkTyp flags include Play are
      // kept. A genre flagged with Play plus other work types is still exported.
      IEnumerable<ts_DataTyp> genres = ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.Genre).Where(n => n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Play));
      string genresFile = Path.Combine(exportFolder, "genres.csv");
      WriteDataToFile<ts_DataTyp, GenreDataBuilder>(genres, new GenreDataBuilder(), genresFile);
      exportedFiles.Add(genresFile);


      ts_DataSparte_C branches = new ts_DataSparte_C(ts_evt.aktConnection, false);
      string branchesFile = Path.Combine(exportFolder, "branches.csv");
      WriteDataToFile<ts_DataSparte, BranchDataBuilder>(branches, new BranchDataBuilder(), branchesFile);
      exportedFiles.Add(branchesFile);

      ts_DataBuehne_C stages = new ts_DataBuehne_C(ts_evt.aktConnection, exportPeriod, false);
      string stagesFile = Path.Combine(exportFolder, "stages.csv");
      WriteDataToFile<ts_DataBuehne, StageDataBuilder>(stages, new StageDataBuilder(), stagesFile);
      exportedFiles.Add(stagesFile);

      ts_DataAbo_C subscriptions2 = new ts_DataAbo_C(ts_evt.aktConnection);
      string subscriptionsFile = Path.Combine(exportFolder, "subscriptions.csv");
      WriteDataToFile<ts_DataAbo, SubscriptionsDataBuilder>(subscriptions2, new SubscriptionsDataBuilder(), subscriptionsFile);
      exportedFiles.Add(subscriptionsFile);


      // Season subscriptions are loaded for exactly the seasons written to seasons.csv.
      ts_DataAboSpz_C seasonSubscriptions = new ts_DataAboSpz_C(ts_evt.aktConnection, seasons);
      string seasonSubscriptionsFile = Path.Combine(exportFolder, "seasonsubscriptions.csv");
      WriteDataToFile<ts_DataAboSpz, SeasonSubscriptionsDataBuilder>(seasonSubscriptions, new SeasonSubscriptionsDataBuilder(), seasonSubscriptionsFile);
      exportedFiles.Add(seasonSubscriptionsFile);


      string castsFile = Path.Combine(exportFolder, "casts.csv");
      Zeitraum castPeriod = settings.CastExportPeriod;
      // Casts come from the cast report of the loaded activities. Locked and unpublished entries
      // are dropped, and each entry's date must fall in CastExportPeriod, a separate setting from
      // ExportPeriod. The list is reused later to collect person IDs.
      List<ts_DataBesetzung> casts = activities
          .GetBesetzungRapport(true, false)
          .Where(c => !c.Gesperrt && c.Publish == true && castPeriod.ContainsDate(c.Datum, false))
          .ToList();

      WriteDataToFile<ts_DataBesetzung, CastDataBuilder>(casts, new CastDataBuilder(), castsFile);
      exportedFiles.Add(castsFile);


      // Role leadership entries with a negative RollenLtgID are excluded; the remaining ones are
      // written to rolecategories.csv.
      IEnumerable<ts_DataRolleLeitung> leadingTeams = new ts_DataRolleLeitung_C(ts_evt.aktConnection)
          .Where(r => r.RollenLtgID >= 0);
      string leadingTeamsFile = Path.Combine(exportFolder, "rolecategories.csv");
      WriteDataToFile<ts_DataRolleLeitung, LeadingTeamDataBuilder>(leadingTeams, new LeadingTeamDataBuilder(), leadingTeamsFile);
      exportedFiles.Add(leadingTeamsFile);

      IEnumerable<ts_DataAuffTyp> activityCategories = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityCategory).Where(a => a.IsPublic);
      string activityCategoriesFile = Path.Combine(exportFolder, "activitycategories.csv");
      WriteDataToFile<ts_DataAuffTyp, ActivityCategoryDataBuilder>(activityCategories, new ActivityCategoryDataBuilder(), activityCategoriesFile);
      exportedFiles.Add(activityCategoriesFile);

      ts_DataContactCategory_C contactCategories = new ts_DataContactCategory_C(ts_evt.aktConnection, false);
      string contactCategoriesFile = Path.Combine(exportFolder, "contactcategories.csv");
      WriteDataToFile<ts_DataContactCategory, ContactCategoriesDataBuilder>(contactCategories, new ContactCategoriesDataBuilder(), contactCategoriesFile);
      exportedFiles.Add(contactCategoriesFile);
      
      string rolesFile = Path.Combine(exportFolder, "roles.csv");
      // Only published roles of the exported productions are kept. The list is materialised
      // because the basic cast filter below reuses it.
      List<ts_DataBesetzungStd> roles = productions
          .SelectMany(production => production.Roles, (production, role) => new { production, role })
          .Where(a => a.role.Publish)
          .Select(a => a.role)
          .ToList();

      WriteDataToFile<ts_DataBesetzungStd, RoleDataBuilder>(roles, new RoleDataBuilder(), rolesFile);
      exportedFiles.Add(rolesFile);

      string basicCastsFile = Path.Combine(exportFolder, "basiccasts.csv");
      // Limits basic casts to the published roles above and to the exported seasons, with
      // OnlyPublished set.
      BasicCastFilter basicCastFilter = new BasicCastFilter() { Roles = roles, Seasons = seasons, OnlyPublished = true };
      ts_DataBesetzungStdSoli_C basicCasts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, basicCastFilter);

      WriteDataToFile<ts_DataBesetzungStdSoli, BasicCastDataBuilder>(basicCasts, new BasicCastDataBuilder(), basicCastsFile);
      exportedFiles.Add(basicCastsFile);

      string bjbDepartmentsFile = Path.Combine(exportFolder, "bjbdepartments.csv");
      ts_DataBuehnenJahrbuchDepartment_C departments = new ts_DataBuehnenJahrbuchDepartment_C(ts_evt.aktConnection, false);
      WriteDataToFile<ts_DataBuehnenJahrbuchDepartment, BuehnenJahrbuchDepartmentDataBuilder>(departments, new BuehnenJahrbuchDepartmentDataBuilder(), bjbDepartmentsFile);
      exportedFiles.Add(bjbDepartmentsFile);

      string bjbSubdivisionsFile = Path.Combine(exportFolder, "bjbsubdevisions.csv");
      ts_DataBuehnenJahrbuchSubdivision_C subdivisions = new ts_DataBuehnenJahrbuchSubdivision_C(ts_evt.aktConnection, false);
      WriteDataToFile<ts_DataBuehnenJahrbuchSubdivision, BuehnenJahrbuchSubdivisionDataBuilder>(subdivisions, new BuehnenJahrbuchSubdivisionDataBuilder(), bjbSubdivisionsFile);
      exportedFiles.Add(bjbSubdivisionsFile);

      string bjbFunctionsFile = Path.Combine(exportFolder, "bjbfunctions.csv");
      ts_DataBuehnenJahrbuchFunction_C functions = new ts_DataBuehnenJahrbuchFunction_C(ts_evt.aktConnection, false);
      WriteDataToFile<ts_DataBuehnenJahrbuchFunction, BuehnenJahrbuchFunctionDataBuilder>(functions, new BuehnenJahrbuchFunctionDataBuilder(), bjbFunctionsFile);
      exportedFiles.Add(bjbFunctionsFile);

      string bjbFormsFile = Path.Combine(exportFolder, "bjbforms.csv");
      ts_DataBuehnenJahrbuchForm_C forms = new ts_DataBuehnenJahrbuchForm_C(ts_evt.aktConnection, false);
      WriteDataToFile<ts_DataBuehnenJahrbuchForm, BuehnenJahrbuchFormDataBuilder>(forms, new BuehnenJahrbuchFormDataBuilder(), bjbFormsFile);
      exportedFiles.Add(bjbFormsFile);

      // Loads person contracts (not company ones) for the export period, for active and inactive
      // persons alike.
      ts_DataPersContract_C bjbContracts = new ts_DataPersContract_C(ts_evt.aktConnection, new ContractFilter()
      {
        CompanyOrPerson = PersonFilter.CompanyPerson.Person,
        Period = exportPeriod,
        ActiveInactiveFilter = FilterActiveInactivePersons.All
      });
      // Keeps only contracts with a BJBAufgabeNr. The list is written as is and also reused to
      // collect person IDs.
      List<ts_DataPersContract> bjbPersonsFilter = bjbContracts.Where(c => c.BJBAufgabeNr != null).ToList();
      string bjbPersonsFunctionsFile = Path.Combine(exportFolder, "bjbpersonsfunctions.csv");
      WriteDataToFile<ts_DataPersContract, BuehnenJahrbuchPersonsFunctionsDataBuilder>(bjbPersonsFilter, new BuehnenJahrbuchPersonsFunctionsDataBuilder(), bjbPersonsFunctionsFile);
      exportedFiles.Add(bjbPersonsFunctionsFile);

      // Press entries flagged InWeb add their persons to persons.csv even when those persons
      // appear in no cast or contract.
      ts_DataPersPresse_C personsWithWebFlag = new ts_DataPersPresse_C(ts_evt.aktConnection, new PersPresseFilter() { InWeb = true });

      // persons.csv therefore holds only persons referenced by the files above or by the web flag,
      // which is why it is written after them.
      int[] personIds = GetPersonIds(casts, basicCasts, bjbPersonsFilter, personsWithWebFlag);
      var persons = GetPersons(personIds);
      string personsFile = Path.Combine(exportFolder, "persons.csv");
      WriteDataToFile<ts_DataPersonal, PersonDataBuilder>(persons, new PersonDataBuilder(), personsFile);
      exportedFiles.Add(personsFile);

      var saleStates = new ts_DataVKStatus_C(ts_evt.aktConnection, true);
      string saleStatesFile = Path.Combine(exportFolder, "salestates.csv");
      WriteDataToFile<ts_DataVKStatus, SaleStateDataBuilder>(saleStates, new SaleStateDataBuilder(), saleStatesFile);
      exportedFiles.Add(saleStatesFile);

      IEnumerable<ts_DataStueckeSpielzeit> seasonProductions = GetSeasonProductions(productions, seasons);
      string seasonProductionsFile = Path.Combine(exportFolder, "seasonproductions.csv");
      WriteDataToFile<ts_DataStueckeSpielzeit, SeasonProductionDataBuilder>(seasonProductions, new SeasonProductionDataBuilder(), seasonProductionsFile);
      exportedFiles.Add(seasonProductionsFile);

      IEnumerable<ts_DataGroup> moduleGroups = GetModuleGroups();
      string moduleGroupsFile = Path.Combine(exportFolder, "modulegroups.csv");
      WriteDataToFile<ts_DataGroup, ModuleGroupDataBuilder>(moduleGroups, new ModuleGroupDataBuilder(), moduleGroupsFile);
      exportedFiles.Add(moduleGroupsFile);

      return new ExportResult() { ExportedFiles = exportedFiles.ToArray() };
    }

    private IEnumerable<ts_DataGroup> GetModuleGroups()
    {
      return new ts_DataGroup_C(ts_evt.aktConnection, true);
    }

    /// <summary>
    /// Loads the season-production links for the given seasons and keeps a link only if its
    /// ProductionId is among the exported productions' SNr values. The HashSet gives a
    /// constant-time check per link, and the filter runs lazily when WriteDataToFile lists the
    /// result.
    /// </summary>
    private static IEnumerable<ts_DataStueckeSpielzeit> GetSeasonProductions(IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataSpielzeit> seasons)
    {
      var productionsLookup = new HashSet<int>(productions.Select(p => p.SNr));
      return new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, seasons).Where(ps => productionsLookup.Contains(ps.ProductionId));
    }

    /// <summary>
    /// Lists the data first so the total is known for progress reporting, and so that lazy queries
    /// run only once. With 3 entries it reports 0/3, then 1/3, 2/3 and 3/3, one step before each
    /// row. Empty data produces a file with only the header and a single 0/0 report. The using
    /// block closes the file even if a builder throws.
    /// </summary>
    private void WriteDataToFile<TData, TBuilder>(IEnumerable<TData> data, TBuilder dataBuilder, string targetFile) where TBuilder : CsvDataBuilder<TData>
    {
      var dataList = data.ToList();
      int total = dataList.Count;
      int progress = 0;
      ReportProgress(progress, total);

      // AlwaysDelimit makes the writer quote every field, not only those that contain delimiters.
      using (var writer = new CsvWriter(targetFile) { AlwaysDelimit = true })
      {
        writer.WriteHeaderRecord(dataBuilder.GetHeader());

        foreach (TData entry in dataList)
        {
          ReportProgress(++progress, total);
          writer.WriteDataRecord(dataBuilder.GetData(entry));
        }
      }
    }

    /// <summary>
    /// Joins the IDs into one comma-separated string for the person filter, so [5, 12, 40] becomes
    /// "5,12,40". PreLoad is set on the filter before loading.
    /// </summary>
    private static IList<ts_DataPersonal> GetPersons(IEnumerable<int> personIds)
    {
      string personIdsList = personIds.JoinToString(",", p => p.ToString());
      return new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter(personIdsList) { PreLoad = true });
    }

    /// <summary>
    /// Collects person numbers from casts, basic casts, contracts and web-flagged press entries.
    /// Union removes duplicates and keeps the order of first appearance. Casts {3, 7} and contracts
    /// {7, 9} give 3, 7, 9.
    /// </summary>
    private static int[] GetPersonIds(IEnumerable<ts_DataBesetzung> casts, IEnumerable<ts_DataBesetzungStdSoli> basicCasts, List<ts_DataPersContract> bjbContracts, IEnumerable<ts_DataPersPresse> personsWithWebFlag)
    {
      var personIdsFromContracts = bjbContracts.Select(contract => contract.PersNr);
      var personIdsFromCatsts = casts.Select(cast => cast.PersNr);
      // Each basic cast row contributes all four of its person slots as they are, with no
      // filtering of any slot.
      var personIdsFromBasicCasts = basicCasts.SelectMany(soli => new[] { soli.PersNr1, soli.PersNr2, soli.PersNr3, soli.PersNr4 }, (soli, person) => person);

      return personIdsFromCatsts.Union(personIdsFromBasicCasts).Union(personIdsFromContracts).Union(personsWithWebFlag.Select(p => p.PNr)).ToArray();
    }

    /// <summary>
    /// Returns the seasons that overlap the period, not only the seasons fully inside it.
    /// </summary>
    private static IEnumerable<ts_DataSpielzeit> GetSeasonsData(Zeitraum period)
    {
      return ts_DataSpielzeit_C.GetOverlappingSeasons(period);
    }

    /// <summary>
    /// Looks up the overlapping seasons again instead of reusing DoExport's list. It then loads
    /// productions for those seasons, with WithInactive and NoRehearsalSeason set. Details are
    /// loaded before the collection is returned, and DoExport then reads ProductionParts and Roles
    /// from these productions.
    /// </summary>
    private static ts_DataStueck_C GetProductionsData(Zeitraum period)
    {
      IEnumerable<ts_DataSpielzeit> seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(period);
      var productionsData = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter()
      {
        Seasons = seasons,
        WithInactive = true,
        NoRehearsalSeason = true,
      });

      productionsData.LoadStueckeDetails();

      return productionsData;
    }

    /// <summary>
    /// Loads activities in the period whose base category is Spielzeit, excluding canceled and
    /// locked ones. It then loads subscriptions, details, press texts, productions and the cast
    /// report onto the collection. DoExport reads Subscriptions, Pressetext and GetBesetzungRapport
    /// from the result, called with the same arguments as LoadBesetzungRapport.
    /// </summary>
    private static ts_DataAuff_C GetActivityData(Zeitraum period)
    {
      var activityData = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period)
      {
        BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.Spielzeit,
        WithCanceled = false,
        WithLocked = false,
      });
      activityData.LoadAbo();
      activityData.LoadAuffDetails();
      activityData.LoadPressetext();
      activityData.LoadStuecke(true);
      activityData.LoadBesetzungRapport(true, false);
      return activityData;
    }
  }
}
