/*
 * Writes one CSV file per kind of data into the resolved export directory, followed by a
 * plain-text summary of the settings and an XML metadata file. DoExport loads the data in
 * dependency order. Seasons that overlap the export period feed the season subscriptions, basic
 * casts and season productions. Productions supply time flows, parts, roles and cost units.
 * Activities supply press texts, subscriptions, stages and casts. Each CSV goes through
 * WriteDataToFile with a matching builder, whose metadata for six cultures is collected and
 * finally serialized into metaData.xml. Person IDs are gathered from casts, basic casts, contracts
 * and web-flagged press persons, so persons.csv must be written after those blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.Csv;
using Jalbeno.DataClasses.Dispo.Ticketing;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Forms;
using Jalbeno.Core;
using Jalbeno.Framework.Csv.MetaData;
using Jalbeno.Framework.Extensions;
using Jalbeno.DataClasses.Security;
using Jalbeno.Core.Export;
using Kent.Boogaart.KBCsv;
using System.Globalization;
using System.IO;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>
    /// CSV exporter reporting format Version 1.9, Revision 3, built on CsvActivityExportBase, with
    /// two settings pages attached through ExportPage attributes.
    /// </summary>
    [ExportPage(typeof(ExtendedFilterSettingsPage), 10)]
    [ExportPage(typeof(ExtendedGeneralSettingsPage), 0)]
    public class CsvExport : CsvActivityExportBase
    {
        public override string Version
        {
            get { return "1.9"; }
        }

        /// <summary>
        /// Besides being returned here, the revision appears in the first line of
        /// exportSettings.txt, after FullName.
        /// </summary>
        public override string Revision
        {
            get { return "3"; }
        }

        /// <summary>
        /// The encoding actually used for the CSV files and the settings file comes from
        /// ExportHelper.GetFileEncoding, while metaData.xml is always written as UTF-8.
        /// </summary>
        public override bool SupportsUtf8
        {
            get { return true; }
        }

        /// <summary>
        /// Runs every export block in a fixed order and returns the paths in the order they were
        /// written. A CSV file is produced for every block even when its data is empty. No
        /// exception is caught here, so a failure part way through stops the export and leaves the
        /// earlier files on disk.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            // The encoding is chosen once and shared by every CSV file and the settings text file.
            var fileEncoding = ExportHelper.GetFileEncoding(settings, this);
            var exportedFiles = new List<string>();
            string targetDirectory = settings.GetResolvedExportPath();

            // Directory.CreateDirectory also creates missing parent folders, so a nested target
            // path works on a fresh machine.
            if (!Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }

            // When no extended settings are stored, a default instance is used, so the later flag
            // checks never dereference null.
            var extendedFilterSettings = ExtendedFilterSettingsHelper.GetSettings(settings) ?? new ExtendedFilterSettings();
            var metaDatas = new List<CsvFile>();

            // The same six cultures are passed to every builder's GetMetaData. Adding or removing
            // one here changes the localized metadata of all files at once.
            var cultureInfos = new[]
            {
                new CultureInfo("de"),
                new CultureInfo("en"),
                new CultureInfo("fi"),
                new CultureInfo("fr"),
                new CultureInfo("nl"),
                new CultureInfo("cs"),
            };

            #region season
            // lade alle spielzeiten die den Ex-Zeitraume überlappen
            var overlappingSeasons = GetSeasonsData(settings.ExportPeriod).ToList();
            // Spielzeit exportieren
            var builderSeason = new SeasonDataBuilder();
            string seasonFile = Path.Combine(targetDirectory, "seasons.csv");
            // overlappingSeasons was materialized with ToList, so this write and the later uses
            // (season subscriptions, the basic-cast filter and season productions) all see the
            // same list without querying again.
            WriteDataToFile(overlappingSeasons, builderSeason, seasonFile, fileEncoding);
            exportedFiles.Add(seasonFile);
            metaDatas.Add(builderSeason.GetMetaData(cultureInfos));
            #endregion season

            #region production
            // lade alle Produktionen die in den Ex-Zeitraum passen (von - bis)
            var productions = GetProductionsData(settings.ExportPeriod, extendedFilterSettings);
            // Produktionen exportieren
            var builderProduction = new ProductionDataBuilder();
            string productionFile = Path.Combine(targetDirectory, "productions.csv");
            // The production collection returned here already has its details loaded. The same
            // instance is reused for time flows, parts, roles, season productions and cost units,
            // so it must stay loaded before those blocks.
            WriteDataToFile(productions, builderProduction, productionFile, fileEncoding);
            exportedFiles.Add(productionFile);
            metaDatas.Add(builderProduction.GetMetaData(cultureInfos));
            #endregion production

            #region productiontimeflow
            // Produktionszeiten extrahieren für die neue Datei
            var productionTimeFlows = productions.SelectMany(p => p.ProductionTimeFlows);
            // Produktionszeiten
            var filenameProductionTimeFlows = Path.Combine(targetDirectory, "productiontimeflows.csv");
            // productionTimeFlows is a lazy SelectMany; it is enumerated only once, inside
            // WriteDataToFile.
            var builderProducitonTimeFlows = new ProductionTimeFlowDataBuilder();
            this.WriteDataToFile(productionTimeFlows, builderProducitonTimeFlows, filenameProductionTimeFlows, fileEncoding);
            exportedFiles.Add(filenameProductionTimeFlows);
            metaDatas.Add(builderProducitonTimeFlows.GetMetaData(cultureInfos));
            #endregion productiontimeflow

            #region productionpart
            // Parts with IsItself set are dropped. The OrderBy sits inside SelectMany, so parts
            // are sorted by ParentProductionId only within each production, and the overall order
            // still follows the production collection.
            var productionParts = productions.SelectMany(p => p.ProductionParts.Where(n => n.IsItself == false).OrderBy(n => n.ParentProductionId));
            // Abhängigkeitsdatei
            var filenameProductionParts = Path.Combine(targetDirectory, "productionparts.csv");
            var builderProductionPart = new ProductionPartDataBuilder();
            this.WriteDataToFile(productionParts, builderProductionPart, filenameProductionParts, fileEncoding);
            exportedFiles.Add(filenameProductionParts);
            metaDatas.Add(builderProductionPart.GetMetaData(cultureInfos));
            #endregion productionpart

            #region activities
            // lade alle Termine im Zeitraum
            var activityData = GetActivityData(settings.ExportPeriod, extendedFilterSettings);
            // Termine exportieren
            var filenameActivities = Path.Combine(targetDirectory, "activities.csv");
            // Before it reaches this builder, activityData has already been loaded with
            // subscriptions, details, press texts, productions and the cast report, as done in
            // GetActivityData.
            var builderActivities = new ActivityDataBuilder();
            this.WriteDataToFile(activityData, builderActivities, filenameActivities, fileEncoding);
            metaDatas.Add(builderActivities.GetMetaData(cultureInfos));
            exportedFiles.Add(filenameActivities);
            #endregion activities

            #region pressetext
            // Pressetexte extrahieren für die neue Datei
            var filenamePresse = Path.Combine(targetDirectory, "pressreleases.csv");
            // Activities without a press text are skipped, and press texts flagged NotInPress are
            // left out. The rest are written in activity order.
            var pressTextList =
                from activity in activityData
                where activity.Pressetext != null
                where !activity.Pressetext.NotInPress
                select activity.Pressetext;
            var builderPress = new PressReleasesDataBuilder();
            this.WriteDataToFile(pressTextList, builderPress, filenamePresse, fileEncoding);
            exportedFiles.Add(filenamePresse);
            metaDatas.Add(builderPress.GetMetaData(cultureInfos));
            #endregion pressetext

            #region activitysubscriptions
            // Terminabos extrahieren für die neue Datei
            var filenameAufAbo = Path.Combine(targetDirectory, "activitysubscriptions.csv");
            // The result selector keeps only the subscription, so the file holds the subscriptions
            // of all activities one after another.
            var subscriptions = activityData.SelectMany(activity => activity.Subscriptions, (activity, subscription) => subscription);
            var builderAuffAbo = new ActivitySubscriptionDataBuilder();
            this.WriteDataToFile(subscriptions, builderAuffAbo, filenameAufAbo, fileEncoding);
            exportedFiles.Add(filenameAufAbo);
            metaDatas.Add(builderAuffAbo.GetMetaData(cultureInfos));
            #endregion activitysubscriptions

            #region pricegroups
            // Preisgruppen exportieren
            var priceList = new ts_DataPreise_C(ts_evt.aktConnection, settings.ExportPeriod.Start, settings.ExportPeriod.End);
            // The price list is loaded directly for the start and end of the export period, not
            // narrowed to the exported activities or productions.
            var filePrices = Path.Combine(targetDirectory, "pricegroups.csv");
            var builderPrice = new PriceGroupsDataBuilder();
            this.WriteDataToFile(priceList, builderPrice, filePrices, fileEncoding);
            exportedFiles.Add(filePrices);
            metaDatas.Add(builderPrice.GetMetaData(cultureInfos));
            #endregion pricegroups

            #region genre
            // Genres are the cached type entries whose WorkTyp carries the Aufgabe flag; all other
            // work types are excluded.
            var activityCategories = ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.T_TYP).Where(n => n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Aufgabe));
            var fileGenres = Path.Combine(targetDirectory, "genres.csv");
            var builderGenre = new GenreDataBuilder();
            this.WriteDataToFile(activityCategories, builderGenre, fileGenres, fileEncoding);
            exportedFiles.Add(fileGenres);
            metaDatas.Add(builderGenre.GetMetaData(cultureInfos));
            #endregion genre

            #region branch
            // Branches, like the contact categories and the department, subdivision, function and
            // form lists further down, are loaded whole from the connection rather than narrowed
            // to the exported activities.
            var branches = new ts_DataSparte_C(ts_evt.aktConnection, false);
            var fileBranch = Path.Combine(targetDirectory, "branches.csv");
            var builderBranch = new BranchDataBuilder();
            this.WriteDataToFile(branches, builderBranch, fileBranch, fileEncoding);
            exportedFiles.Add(fileBranch);
            metaDatas.Add(builderBranch.GetMetaData(cultureInfos));
            #endregion branch

            #region stage
            // With the stage filter on, the configured stages are exported even if no activity
            // uses them. Without it, only the stages that actually occur in activityData are
            // exported, with duplicates removed by Distinct.
            var stages = extendedFilterSettings.UseStagesFilter
                ? TreeViewHelper.GetStagesByNames(extendedFilterSettings.Stages, false)
                : activityData.Select(n => n.Buehne).Distinct();
            var fileStage = Path.Combine(targetDirectory, "stages.csv");
            var builderStage = new StageDataBuilder();
            this.WriteDataToFile(stages, builderStage, fileStage, fileEncoding);
            exportedFiles.Add(fileStage);
            metaDatas.Add(builderStage.GetMetaData(cultureInfos));
            #endregion stage

            #region seasonsubscription
            // Abonnementpelriode exportieren
            var seasonalSubscriptions = new ts_DataAboSpz_C(ts_evt.aktConnection, overlappingSeasons);
            var fileSeasonalSubscriptions = Path.Combine(targetDirectory, "seasonsubscriptions.csv");
            var builderSeasonalSubscription = new SeasonSubscriptionsDataBuilder();
            this.WriteDataToFile(seasonalSubscriptions, builderSeasonalSubscription, fileSeasonalSubscriptions, fileEncoding);
            exportedFiles.Add(fileSeasonalSubscriptions);
            metaDatas.Add(builderSeasonalSubscription.GetMetaData(cultureInfos));
            #endregion seasonsubscription

            #region subscription
            // Several season subscriptions can share one main subscription, so Distinct keeps each
            // main subscription once.
            var mainSubscriptions = seasonalSubscriptions.Select(n => n.SubscriptionMain).Distinct();
            var fileSubscription = Path.Combine(targetDirectory, "subscriptions.csv");
            var builderSubscription = new SubscriptionsDataBuilder();
            this.WriteDataToFile(mainSubscriptions, builderSubscription, fileSubscription, fileEncoding);
            exportedFiles.Add(fileSubscription);
            metaDatas.Add(builderSubscription.GetMetaData(cultureInfos));
            #endregion subscription

            #region cast
            // casts is a list because GetPersonIds reads it again later.
            List<ts_DataBesetzung> casts;
            var fileCasts = Path.Combine(targetDirectory, "casts.csv");
            // When cast export is off, an empty list is used. casts.csv is still written with only
            // its header, and no person IDs come from casts.
            if (settings.ExportCastData)
            {
                var castPeriod = settings.CastExportPeriod;
                // The cast report built from the loaded activities keeps only entries that are not
                // Gesperrt and have Publish set. Their Datum must also lie in CastExportPeriod,
                // which can differ from the activity export period.
                casts = activityData.GetBesetzungRapport(true, extendedFilterSettings.EvaluateProductionPublishCast).Where(c => !c.Gesperrt && c.Publish && castPeriod.ContainsDate(c.Datum, false)).ToList();
            }
            else
            {
                casts = new List<ts_DataBesetzung>(0);
            }
            var builderCasts = new CastDataBuilder();
            this.WriteDataToFile(casts, builderCasts, fileCasts, fileEncoding);
            exportedFiles.Add(fileCasts);
            metaDatas.Add(builderCasts.GetMetaData(cultureInfos));
            #endregion cast

            #region rolecategory
            // Role categories with a negative RollenLtgID are excluded; only IDs zero or higher
            // are written.
            var roleCategories = new ts_DataRolleLeitung_C(ts_evt.aktConnection).Where(r => r.RollenLtgID >= 0);
            var fileRoleCatogory = Path.Combine(targetDirectory, "rolecategories.csv");
            var builderRoleCategory = new RoleCategoryDataBuilder();
            this.WriteDataToFile(roleCategories, builderRoleCategory, fileRoleCatogory, fileEncoding);
            exportedFiles.Add(fileRoleCatogory);
            metaDatas.Add(builderRoleCategory.GetMetaData(cultureInfos));
            #endregion rolecategory

            #region termin-kartegory
            // Only activity types marked IsPublic are written.
            var activityTypes = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.T_AUFF_TYP).Where(a => a.IsPublic);
            var fileActivityCategory = Path.Combine(targetDirectory, "activitycategories.csv");
            var builderActivityCategory = new ActivityCategoryDataBuilder();
            this.WriteDataToFile(activityTypes, builderActivityCategory, fileActivityCategory, fileEncoding);
            exportedFiles.Add(fileActivityCategory);
            metaDatas.Add(builderActivityCategory.GetMetaData(cultureInfos));
            #endregion termin-kartegory

            #region contact-category
            var activityContactCategories = new ts_DataContactCategory_C(ts_evt.aktConnection, false);
            var fileContactCategory = Path.Combine(targetDirectory, "contactcategories.csv");
            var builderContactCategory = new ContactCategoriesDataBuilder();
            this.WriteDataToFile(activityContactCategories, builderContactCategory, fileContactCategory, fileEncoding);
            exportedFiles.Add(fileContactCategory);
            metaDatas.Add(builderContactCategory.GetMetaData(cultureInfos));
            #endregion contact-category

            #region besetzungsart
            // Each production is paired with its roles, and the pair is reduced back to the role,
            // keeping only roles with Publish set. The result is materialized because the
            // basic-cast filter below reuses it.
            var roles = productions.SelectMany(production => production.Roles, (production, role) => new
            {
                production,
                role
            }).Where(a => a.role.Publish).Select(a => a.role).ToList();
            var filenameRoles = Path.Combine(targetDirectory, "roles.csv");
            var builderRoles = new RoleDataBuilder();
            this.WriteDataToFile(roles, builderRoles, filenameRoles, fileEncoding);
            exportedFiles.Add(filenameRoles);
            metaDatas.Add(builderRoles.GetMetaData(cultureInfos));
            #endregion besetzungsart

            #region basiccast
            var filenameBasicCasts = Path.Combine(targetDirectory, "basiccasts.csv");
            List<ts_DataBesetzungStdSoli> basicCasts;
            // Basic casts depend on the same ExportCastData flag as casts, so with it off
            // basiccasts.csv holds only a header.
            if (settings.ExportCastData)
            {
                // Basic casts are restricted to the published roles and the overlapping seasons
                // found above, and optionally to productions with published casts.
                var filter = new BasicCastFilter
                {
                    Roles = roles,
                    Seasons = overlappingSeasons,
                    FilterByProductionPublishCast = extendedFilterSettings.EvaluateProductionPublishCast
                };
                // Locked (Gesperrt) basic casts are dropped after loading.
                basicCasts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, filter).Where(bc => !bc.Gesperrt).ToList();
            }
            else
            {
                basicCasts = new List<ts_DataBesetzungStdSoli>(0);
            }
            var builderCast = new BasicCastDataBuilder();
            this.WriteDataToFile(basicCasts, builderCast, filenameBasicCasts, fileEncoding);
            exportedFiles.Add(filenameBasicCasts);
            metaDatas.Add(builderCast.GetMetaData(cultureInfos));
            #endregion basiccast

            #region bjahrbuch-department
            var filenameBJDepartments = Path.Combine(targetDirectory, "bjbdepartments.csv");
            var bjBuehnenJahrbuchDepartments = new ts_DataBuehnenJahrbuchDepartment_C(ts_evt.aktConnection, false);
            var builderBJDepartment = new BuehnenJahrbuchDepartmentDataBuilder();
            this.WriteDataToFile(bjBuehnenJahrbuchDepartments, builderBJDepartment, filenameBJDepartments, fileEncoding);
            exportedFiles.Add(filenameBJDepartments);
            metaDatas.Add(builderBJDepartment.GetMetaData(cultureInfos));
            #endregion bjahrbuch-department

            #region bjbsubdevisions
            var filenameBJSubdivision = Path.Combine(targetDirectory, "bjbsubdevisions.csv");
            var bjBuehnenJahrbuchSubdivision = new ts_DataBuehnenJahrbuchSubdivision_C(ts_evt.aktConnection, false);
            var builderBJSubdivision = new BuehnenJahrbuchSubdivisionDataBuilder();
            this.WriteDataToFile(bjBuehnenJahrbuchSubdivision, builderBJSubdivision, filenameBJSubdivision, fileEncoding);
            exportedFiles.Add(filenameBJSubdivision);
            metaDatas.Add(builderBJSubdivision.GetMetaData(cultureInfos));
            #endregion bjbsubdevisions

            #region bjbfunctions
            var filenameFunction = Path.Combine(targetDirectory, "bjbfunctions.csv");
            var bjFunction = new ts_DataBuehnenJahrbuchFunction_C(ts_evt.aktConnection, false);
            var builderBJFunction = new BuehnenJahrbuchFunctionDataBuilder();
            this.WriteDataToFile(bjFunction, builderBJFunction, filenameFunction, fileEncoding);
            exportedFiles.Add(filenameFunction);
            metaDatas.Add(builderBJFunction.GetMetaData(cultureInfos));
            #endregion bjbfunctions

            #region bjbforms
            var filenameForms = Path.Combine(targetDirectory, "bjbforms.csv");
            var bjForms = new ts_DataBuehnenJahrbuchForm_C(ts_evt.aktConnection, false);
            var builderBJForms = new BuehnenJahrbuchFormDataBuilder();
            this.WriteDataToFile(bjForms, builderBJForms, filenameForms, fileEncoding);
            exportedFiles.Add(filenameForms);
            metaDatas.Add(builderBJForms.GetMetaData(cultureInfos));
            #endregion bjbforms

            #region bjbpersonsfunctions
            List<ts_DataPersContract> bjbContracts;
            var bjExportFilename = Path.Combine(targetDirectory, "bjbpersonsfunctions.csv");
            // Contracts are loaded only when cast export is on; otherwise an empty list keeps the
            // file header-only and adds no person IDs.
            if (settings.ExportCastData)
            {
                // The contract filter selects employed persons with active status within the
                // activity export period, not the cast period.
                var filter = new ContractFilter
                {
                    CompanyOrPerson = PersonFilter.CompanyPerson.Employed,
                    Period = settings.ExportPeriod,
                    ActiveInactiveFilter = FilterActiveInactivePersons.OnlyActive,
                };
                // Only contracts that have a BJBAufgabeNr value are kept.
                bjbContracts = new ts_DataPersContract_C(ts_evt.aktConnection, filter).Where(c => c.BJBAufgabeNr.HasValue).ToList();
            }
            else
            {
                bjbContracts = new List<ts_DataPersContract>(0);
            }
            var builderBJContracts = new BuehnenJahrbuchPersonsFunctionsDataBuilder();
            this.WriteDataToFile(bjbContracts, builderBJContracts, bjExportFilename, fileEncoding);
            exportedFiles.Add(bjExportFilename);
            metaDatas.Add(builderBJContracts.GetMetaData(cultureInfos));
            #endregion bjbpersonsfunctions

            // lade alle Personen für alle erfassten Besetzungen
            var personFilter = new PersPresseFilter() { InWeb = true };
            // Press persons flagged InWeb are loaded whatever ExportCastData says, so persons.csv
            // can contain people even when cast export is off.
            var personsWithWebFlag = new ts_DataPersPresse_C(ts_evt.aktConnection, personFilter);
            // The four sources are merged into one distinct ID list before any person record is
            // loaded.
            var personIds = GetPersonIds(casts, basicCasts, bjbContracts, personsWithWebFlag);
            // Persons are loaded once for all collected IDs rather than once per source.
            var personList = GetPersons(personIds);

            #region person
            var filenamePerson = Path.Combine(targetDirectory, "persons.csv");
            var builderPerson = new PersonDataBuilder();
            this.WriteDataToFile(personList, builderPerson, filenamePerson, fileEncoding);
            exportedFiles.Add(filenamePerson);
            metaDatas.Add(builderPerson.GetMetaData(cultureInfos));
            #endregion person

            #region salestate
            // The sale states, seating plans, seating groups and ticket prices below are loaded
            // from the connection with true as the second argument and are not narrowed by period
            // or activity.
            var saleStates = new ts_DataVKStatus_C(ts_evt.aktConnection, true);
            var fileSaleState = Path.Combine(targetDirectory, "salestates.csv");
            var builderSaleState = new SaleStateDataBuilder();
            this.WriteDataToFile(saleStates, builderSaleState, fileSaleState, fileEncoding);
            exportedFiles.Add(fileSaleState);
            metaDatas.Add(builderSaleState.GetMetaData(cultureInfos));
            #endregion salestate

            #region seatingplan
            var seatingPlans = new ts_DataSeatingPlan_C(ts_evt.aktConnection, true);
            var fileSeatingPlan = Path.Combine(targetDirectory, "seatingplans.csv");
            var builderSeatingPlan = new SeatingPlansDataBuilder();
            this.WriteDataToFile(seatingPlans, builderSeatingPlan, fileSeatingPlan, fileEncoding);
            exportedFiles.Add(fileSeatingPlan);
            metaDatas.Add(builderSeatingPlan.GetMetaData(cultureInfos));
            #endregion seatingplan

            #region seatinggroup
            var seatingGroups = new ts_DataSeatGroup_C(ts_evt.aktConnection, true);
            var fileSeatingGroup = Path.Combine(targetDirectory, "seatinggroups.csv");
            var builderSeatingGroup = new SeatingGroupsDataBuilder();
            this.WriteDataToFile(seatingGroups, builderSeatingGroup, fileSeatingGroup, fileEncoding);
            exportedFiles.Add(fileSeatingGroup);
            metaDatas.Add(builderSeatingGroup.GetMetaData(cultureInfos));
            #endregion seatinggroup

            #region ticketprice
            var ticketPrices = new ts_DataTicketPrice_C(ts_evt.aktConnection, true);
            var fileTicketPrice = Path.Combine(targetDirectory, "ticketprices.csv");
            var builderTicketPrice = new TicketPricesDataBuilder();
            this.WriteDataToFile(ticketPrices, builderTicketPrice, fileTicketPrice, fileEncoding);
            exportedFiles.Add(fileTicketPrice);
            metaDatas.Add(builderTicketPrice.GetMetaData(cultureInfos));
            #endregion ticketprice

            #region SeasonProduction
            // Season productions are filtered to the productions exported above, so a link to a
            // production outside productions.csv is left out.
            var seasonProductions = GetSeasonProductions(productions, overlappingSeasons);
            var fileSeasonProduction = Path.Combine(targetDirectory, "seasonproductions.csv");
            var builderSeasonProduction = new SeasonProductionDataBuilder();
            this.WriteDataToFile(seasonProductions, builderSeasonProduction, fileSeasonProduction, fileEncoding);
            exportedFiles.Add(fileSeasonProduction);
            metaDatas.Add(builderSeasonProduction.GetMetaData(cultureInfos));
            #endregion SeasonProduction

            #region CostUnits
            // Cost units are likewise limited to the exported productions; see GetCostUnits.
            var costUnits = GetCostUnits(productions);
            var fileCostUnits = Path.Combine(targetDirectory, "costunits.csv");
            var builderCostUnits = new CostUnitDataBuilder();
            this.WriteDataToFile(costUnits, builderCostUnits, fileCostUnits, fileEncoding);
            exportedFiles.Add(fileCostUnits);
            metaDatas.Add(builderCostUnits.GetMetaData(cultureInfos));
            #endregion CostUnits

            #region ModuleGroups
            var moduleGroups = GetModuleGroups();
            var fileModuleGroups = Path.Combine(targetDirectory, "modulegroups.csv");
            var builderModuleGroups = new ModuleGroupDataBuilder();
            this.WriteDataToFile(moduleGroups, builderModuleGroups, fileModuleGroups, fileEncoding);
            exportedFiles.Add(fileModuleGroups);
            metaDatas.Add(builderModuleGroups.GetMetaData(cultureInfos));
            #endregion ModuleGroups

            #region export settings
            // The settings summary is written with the same encoding as the CSV files and is
            // listed in the result, but it adds no entry to the metadata.
            var fileSettings = Path.Combine(targetDirectory, "exportSettings.txt");
            this.WriteExportSettingsFile(settings, extendedFilterSettings, fileSettings, fileEncoding);
            exportedFiles.Add(fileSettings);
            #endregion export settings

            #region metadata
            // The metaDatas entries are in the same order as the CSV writes above, one per CSV
            // file.
            string fileMeta = Path.Combine(targetDirectory, "metaData.xml");
            var csvMeta = new CsvMetaData { CsvFiles = metaDatas.ToArray() };
            // The metadata file is serialized as UTF-8 regardless of the encoding chosen for the
            // data files.
            ts_Serialization.SaveObjectToFile(csvMeta, fileMeta, Encoding.UTF8);
            exportedFiles.Add(fileMeta);
            #endregion metadata

            return new ExportResult()
            {
                ExportedFiles = exportedFiles.ToArray(),
            };
        }

        /// <summary>
        /// Writes a human-readable summary of the export run, overwriting any existing file because
        /// append is false. Two header lines and a divider are followed by the period and cast
        /// flag. A line for each extended filter or flag appears only when that option is enabled,
        /// so a missing line means the option was off.
        /// </summary>
        private void WriteExportSettingsFile(ts_DataPlanExport settings, ExtendedFilterSettings extendedSettings, string file, Encoding encoding)
        {
            using (var writer = new StreamWriter(file, false, encoding))
            {
                var programInformation = ProgramInformation.FromEntryAssembly();
                writer.WriteLine("Exported by Jalbeno v{0}, Provider {1}.{2}", programInformation.GetVersionString(), this.FullName, Revision);
                // The "s" format gives a sortable local timestamp without a time zone offset.
                writer.WriteLine("Created on {0} by {1}", DateTime.Now.ToString("s"), ts_evt.Security.User.FullUserName);
                writer.WriteLine(new string('-', 30));
                writer.WriteLine("ActivitiesExportPeriod: {0}", settings.ExportPeriod.ToString("yyyy-MM-dd"));
                // Boolean ToString yields "True" or "False", and ToLower turns it into "true" or
                // "false" to match the flag lines below.
                writer.WriteLine("WithCast: {0}", settings.ExportCastData.ToString(CultureInfo.InvariantCulture).ToLower());
                // The cast period line appears only with cast export on. For example, when
                // WithCast is false, the next line is omitted entirely.
                if (settings.ExportCastData)
                {
                    writer.WriteLine("CastExportPeriod: {0}", settings.CastExportPeriod.ToString("yyyy-MM-dd"));
                }
                if (extendedSettings.UseStagesFilter)
                {
                    // Stage names are resolved again from the stored names, and each one is
                    // written with its StageId attached through AddWithBrackets, joined by commas.
                    writer.WriteLine("Stages: {0}", TreeViewHelper.GetStagesByNames(extendedSettings.Stages, false).JoinToString(", ", s => s.Name.AddWithBrackets(s.StageId.ToString())));
                }
                if (extendedSettings.UseActivityStatusFilter)
                {
                    // For each status enum, ToString gives its name, and ToString("D") gives its
                    // numeric value for the bracket.
                    writer.WriteLine("ActivityStatuses: {0}", TreeViewHelper.GetActivityStatusByNames(extendedSettings.ActivityStatusNames, false).JoinToString(", ", s => s.ToString().AddWithBrackets(s.ToString("D"))));
                }
                if (extendedSettings.UseActivityCategoriesFilter)
                {
                    writer.WriteLine("ActivityCategories: {0}", TreeViewHelper.GetActivityTypesCaptions(extendedSettings.ActivityCategories));
                }
                if (extendedSettings.UseOwnerGroupsFilter)
                {
                    // Owner groups are looked up in the basic cache by their stored primary keys
                    // and listed as name plus GruppeID.
                    writer.WriteLine("OwnerGroups: {0}", ts_evt.BasicCache.GetDataForPks<ts_DataGroup>(ts_BasicData.T_GROUP, extendedSettings.OwnerGroups).JoinToString(", ", g => g.Name.AddWithBrackets(g.GruppeID.ToString())));
                }
                // These flags are written only when true; nothing is written for false.
                if (extendedSettings.EvaluateActivityNotInPress)
                {
                    writer.WriteLine("EvaluateActivityNotInPress: true");
                }
                if (extendedSettings.EvaluateActivityPublishInSale)
                {
                    writer.WriteLine("EvaluateActivityPublishInSale: true");
                }
                if (extendedSettings.EvaluateActivityPublishInWeb)
                {
                    writer.WriteLine("EvaluateActivityPublishInWeb: true");
                }
                if (extendedSettings.EvaluateProductionPublishCast)
                {
                    writer.WriteLine("EvaluateProductionPublishCast: true");
                }
                if (extendedSettings.EvaluateProductionPublishInWeb)
                {
                    writer.WriteLine("EvaluateProductionPublishInWeb: true");
                }
            }
        }

        /// <summary>
        /// Collects the production numbers into a hash set and keeps the cached cost units whose
        /// ProductionId is set and contained in it. For example, with productions 5 and 7, a unit
        /// with ProductionId 7 is kept, while units with 9 or null are dropped. The query is lazy
        /// and runs when WriteDataToFile enumerates it.
        /// </summary>
        private IEnumerable<ts_DataCostUnit> GetCostUnits(IEnumerable<ts_DataStueck> productions)
        {
            var productionIdsLookup = productions.Select(p => p.SNr).ToHashSet();
            var costUnits =
                from c in ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.COST_UNIT)
                where c.ProductionId != null && productionIdsLookup.Contains(c.ProductionId.Value)
                select c;

            return costUnits;
        }

        /// <summary>
        /// Returns the whole group collection loaded with true as its second argument; nothing here
        /// filters it by the export.
        /// </summary>
        private IEnumerable<ts_DataGroup> GetModuleGroups()
        {
            var moduleGroups = new ts_DataGroup_C(ts_evt.aktConnection, true);
            return moduleGroups;
        }

        /// <summary>
        /// Loads the season-production links for the given seasons and keeps those whose
        /// ProductionId belongs to an exported production. The Where is lazy, so the filtering
        /// happens during the later write.
        /// </summary>
        private static IEnumerable<ts_DataStueckeSpielzeit> GetSeasonProductions(IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataSpielzeit> seasons)
        {
            var productionsLookup = new HashSet<int>(productions.Select(p => p.SNr));
            return new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, seasons).Where(ps => productionsLookup.Contains(ps.ProductionId));
        }

        /// <summary>
        /// Writes one CSV file with the builder's header row and one record per item. The input is
        /// materialized first so its count is known for progress reporting, and every lazy query
        /// passed in is enumerated exactly once here. Empty input still yields a file containing
        /// just the header.
        /// </summary>
        private void WriteDataToFile<TData, TBuilder>(IEnumerable<TData> data, TBuilder dataBuilder, string targetFile, Encoding encoding)
            where TBuilder : CsvDataBuilder<TData>
        {
            var dataList = data.ToList();
            var dataCount = dataList.Count;
            int currentIndex = 0;
            // Progress starts at zero, and each item advances it before its record is written. For
            // 3 items the calls report 0/3, 1/3, 2/3 and 3/3.
            this.ReportProgress(currentIndex, dataCount, null);
            // AlwaysDelimit makes the writer quote every field, not only those containing
            // separators or quotes. Disposing the writer at the end of the using block closes the
            // file.
            using (var writer = new CsvWriter(targetFile, encoding) { AlwaysDelimit = true })
            {
                writer.WriteHeaderRecord(dataBuilder.GetHeader());
                foreach (var item in dataList)
                {
                    this.ReportProgress(++currentIndex, dataCount, null);
                    writer.WriteDataRecord(dataBuilder.GetData(item));
                }
            }
        }

        /// <summary>
        /// Joins the IDs into a comma-separated string, for example 12 and 40 become "12,40", and
        /// loads the matching persons in a single query with PreLoad set.
        /// </summary>
        private static IList<ts_DataPersonal> GetPersons(IEnumerable<int> personIds)
        {
            var idString = personIds.JoinToString(",", p => p.ToString(), JoinToStringOptions.All);
            var persons = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter(idString) { PreLoad = true });
            return persons;
        }

        /// <summary>
        /// Merges the person numbers from all four sources. Union removes duplicates and keeps the
        /// first-seen order, so cast persons come first, then the four slots of each basic cast,
        /// then contract persons, then web-flagged press persons. For example, casts giving 3 and 5
        /// and a basic cast giving 5 and 8 produce 3, 5, 8.
        /// </summary>
        private static int[] GetPersonIds(IEnumerable<ts_DataBesetzung> casts, IEnumerable<ts_DataBesetzungStdSoli> basicCasts, List<ts_DataPersContract> bjbContracts, IEnumerable<ts_DataPersPresse> personsWithWebFlag)
        {
            var bjbPersons = bjbContracts.Select(contract => contract.PersNr);

            var castPersons = casts.Select(cast => cast.PersNr);

            // Each basic cast contributes all four of its person slots, PersNr1 to PersNr4,
            // whatever values they hold.
            var basicCastsPersons = basicCasts.SelectMany(soli => new[] { soli.PersNr1, soli.PersNr2, soli.PersNr3, soli.PersNr4 }, (soli, person) => person);

            return castPersons
                .Union(basicCastsPersons)
                .Union(bjbPersons)
                .Union(personsWithWebFlag.Select(p => p.PNr))
                .ToArray();
        }

        /// <summary>
        /// Reads the seasons that overlap the period through
        /// ts_DataSpielzeit_C.GetOverlappingSeasons.
        /// </summary>
        private static IEnumerable<ts_DataSpielzeit> GetSeasonsData(Zeitraum period)
        {
            return ts_DataSpielzeit_C.GetOverlappingSeasons(period);
        }

        /// <summary>
        /// Computes the overlapping seasons itself instead of receiving the list from DoExport. It
        /// loads productions for those seasons including inactive ones, with NoRehearsalSeason set
        /// and the publish-in-web filter optional. LoadStueckeDetails runs before returning so that
        /// time flows, parts and roles are available to DoExport.
        /// </summary>
        private static ts_DataStueck_C GetProductionsData(Zeitraum period, ExtendedFilterSettings extendedFilterSettings)
        {
            var overlappingSeasons = ts_DataSpielzeit_C.GetOverlappingSeasons(period);
            var productions = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter
            {
                Seasons = overlappingSeasons,
                WithInactive = true,
                NoRehearsalSeason = true,
                FilterByPublishInWeb = extendedFilterSettings.EvaluateProductionPublishInWeb
            });
            productions.LoadStueckeDetails();
            return productions;
        }

        private static ts_DataAuff_C GetActivityData(Zeitraum period, ExtendedFilterSettings extendedSettings)
        {
            // The base categories start from ALL with the Proben, Reservation and Wartung bits
            // cleared, and canceled and locked activities are excluded.
            var activityFilter = new ActivityFilter(period)
            {
                BaseCategorys = ts_DataAuffTyp_C.ALL
                                & ~ts_DataAuffTyp_C.ts_BaseCategorys.Proben
                                & ~ts_DataAuffTyp_C.ts_BaseCategorys.Reservation
                                & ~ts_DataAuffTyp_C.ts_BaseCategorys.Wartung,
                WithCanceled = false,
                WithLocked = false
            };

            // The extended settings are applied to the filter after the base categories and flags
            // are set, so the helper receives the filter with them already in place.
            ExtendedFilterSettingsHelper.ApplySettingsToActivityFilter(activityFilter, extendedSettings);

            var activity = new ts_DataAuff_C(ts_evt.aktConnection, activityFilter);
            // The detail loads fill in the subscriptions, details, press texts, productions and
            // cast report that DoExport reads later. The cast report uses the same
            // EvaluateProductionPublishCast flag that DoExport passes to GetBesetzungRapport.
            activity.LoadAbo();
            activity.LoadAuffDetails();
            activity.LoadPressetext();
            activity.LoadStuecke(true);
            activity.LoadBesetzungRapport(true, extendedSettings.EvaluateProductionPublishCast);
            return activity;
        }
    }
}
