/*
 * Writes the productions and activities of an export period into one indented XML file and returns
 * that file's path. DoExport loads the activities for the period and their sub-activities grouped
 * by parent. When a cast period is set, it also loads published dispo casts keyed by activity
 * number into m_casts and sets m_withCast, which every cast section checks. The writer methods
 * then walk seasons, then productions, then production parts with their basic cast and production
 * team, then activities with stage, type, price group, subscriptions, press text, cast lists,
 * scenes and sub-activities. All of them stream into the one XmlWriter, so the order of calls
 * fixes the nesting and order of elements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.FlexExport;
using Jalbeno.Export.Forms;
using Jalbeno.Export.Properties;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.XmlProductionRoot
{
    /// <summary>
    /// Export provider for the "Jalbeno XML" format, with the general and FTP settings pages
    /// attached by the ExportPage attributes; DoExport overrides the base member and performs the
    /// whole export in one call.
    /// </summary>
    [ExportPage(typeof(ctrlGeneralSettings), 0)]
    [ExportPage(typeof(ctrlFtpSettings), 10)]
    public class JalbenoExportProductionRoot7 : ActivityExportBase
    {
        /// <summary>
        /// Casts of the exported activities keyed by activity number. DoExport fills this only when
        /// casts are exported, so it stays null until a cast export runs and otherwise keeps the
        /// last cast export's data, which WriteActivity ignores unless m_withCast is also true.
        /// </summary>
        private ILookup<int,ts_DataBesetzungData> m_casts;

        /// <summary>
        /// Written as the Format attribute of the root element; the annotation marks the literal as
        /// not to be localized, so the format name in the file does not depend on the UI language.
        /// </summary>
        [LocalizationRequired(false)]
        public override string Name { get { return "Jalbeno XML"; } }
        /// <summary>
        /// Written as the Version attribute of the root element.
        /// </summary>
        public override string Version { get { return "7.0"; } }
        /// <summary>
        /// Appended after a dot to FullName in the header comment at the top of the file.
        /// </summary>
        public override string Revision { get { return "2"; } }

        /// <summary>
        /// Computes the cast flag, writes the header and settings, loads activities, sub-activities
        /// and optional casts, then writes all seasons. The flag must be set before WriteSettings
        /// and WriteProductions, and GetActivityData must run before GetSubActivities because its
        /// result becomes the parent list.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
			// The file name is the resolved export path plus the export's Bezeichnung and ".xml";
			// XmlWriter.Create replaces an existing file of that name.
			string filename = Path.Combine(settings.GetResolvedExportPath(), settings.Bezeichnung + ".xml");
            using (XmlWriter writer = GetNewWriter(filename))
            {
                // Casts are exported only for a non-empty cast period whose start year is not 1900
                // or whose end year is not 3000. Only the years are compared, so a period starting
                // in 1900 and ending in 3000 gives false whatever the day and month, while one
                // ending in 2999 gives true.
                m_withCast =    !settings.CastExportPeriod.IsEmpty && 
                                (settings.CastExportPeriod.Start.Year != new DateTime(1900, 1, 1).Year || settings.CastExportPeriod.End.Year != new DateTime(3000, 1, 1).Year);

                // Written before the root element, so the comment sits at the top of the document
                // outside the Jalbeno element.
                writer.WriteComment("Export by Jalbeno, Provider " + FullName + "." +Revision);

                writer.WriteStartElement("Jalbeno");
                writer.WriteAttributeString("Format", Name);
                writer.WriteAttributeString("Version", Version);
                // Local time in the sortable "s" format, written without a time zone offset.
                writer.WriteAttributeString("CreatedOn", DateTime.Now.ToString("s"));
                writer.WriteAttributeString("CreatedBy", ts_evt.Security.User.FullUserName);
                // Receives the computed flag, so the WithCast element matches whether the cast
                // sections below are written.
                WriteSettings(writer, settings, m_withCast);

                // load activity data into dataset
                ActivityFilter activityFilter = GetActivityFilter(settings.ExportPeriod);
                // GetActivityData switches WithSubActivities off on this same filter object before
                // loading. The flag is then switched back on and the loaded activities are set as
                // parents, so a second query fetches only their sub-activities.
                var filteredActivities = GetActivityData(activityFilter);
                activityFilter.WithSubActivities = true;
                activityFilter.ParentActivities = filteredActivities;
                var subActivities = GetSubActivities(activityFilter);

                // get the casts of the productions for playingperiod of the productions if required
                if (m_withCast)
                {
                    // Loads only published casts of the dispo module for the filtered activities,
                    // then their roles and persons, before grouping them.
                    var basicCasts = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter(filteredActivities)
                    {
                        OnlyPublished = true,
                        Modul = ts_Module.Dispo
                    });

                    basicCasts.LoadRoles();
                    basicCasts.LoadPersons();
                    // An ILookup returns an empty sequence for an activity number without casts,
                    // so WriteActivity can index it without checking for the key.
                    m_casts = basicCasts.ToLookup(n => n.AuffNr);
                }

                // LoadStuecke(true) already ran inside GetActivityData; here its result is kept as
                // the production collection that drives the season loop.
                var filteredProductions    = filteredActivities.LoadStuecke(true);
                WriteProductions(writer, filteredProductions, filteredActivities, subActivities, settings);

                // Closes the Jalbeno root element; the Exportsettings element opened in
                // WriteSettings is never closed there, so at this point XmlWriter closes it
                // implicitly when the using block disposes the writer, and the Seasons element
                // therefore ends up nested inside Exportsettings.
                writer.WriteEndElement();
            }
            // The single XML file is the only file reported as exported.
            return new ExportResult { ExportedFiles = new string[] { filename } };
        }

        /// <summary>
        /// Loads the activities matching the filter, which DoExport has restricted to
        /// sub-activities of the loaded parents, and groups them by ParentActivity.
        /// WriteSubActivities looks activities up as keys, so an activity with no sub-activities
        /// simply has no entry.
        /// </summary>
        private IDictionary<ts_DataAuff, List<ts_DataAuff>> GetSubActivities(ActivityFilter filter)
        {
            // load activity data into dataset
            var subActivities      = new ts_DataAuff_C(ts_evt.aktConnection, filter);
            return subActivities.GroupBy(a => a.ParentActivity).ToDictionary(a => a.Key, a => a.ToList());
        }

        /// <summary>
        /// Writes the export period as yyyy-MM-dd dates and the cast flag.
        /// </summary>
        private static void WriteSettings(XmlWriter writer, ts_DataPlanExport settings, bool withCast)
        {
            writer.WriteStartElement("Exportsettings");
            writer.WriteElementString("Start-Date", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
            writer.WriteElementString("End-Date", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));
            // bool.ToString gives "True" or "False", and lowercasing turns that into the XML
            // boolean forms "true" and "false"; the boolean attributes further down use the same
            // lowercasing.
            writer.WriteElementString("WithCast", withCast.ToString(CultureInfo.InvariantCulture).ToLower());
        }

        /// <summary>
        /// Writes Seasons, then Season, Productions and Production for each production that belongs
        /// to a season overlapping the export period, with parts and activities nested inside. Solo
        /// cast entries are loaded once here and filtered per production and season.
        /// </summary>
        private void WriteProductions(XmlWriter writer, ts_DataStueck_C productions, IEnumerable<ts_DataAuff> activities, IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities, ts_DataPlanExport settings)
        {
            int total = productions.Count;
            int step = 0;
            // Progress starts at 0 of the production count, and step rises once for each
            // Production element written, including repeats of one production in several seasons.
            this.ReportProgress(step, total, null);

            // This empty default keeps the Where calls below valid when casts are off.
            // WriteProductionPart returns before reading the team in that case.
            IEnumerable<ts_DataBesetzungStdSoli> basicCastSoloEntries = Enumerable.Empty<ts_DataBesetzungStdSoli>();

            if (m_withCast)
            {
                // Loads published standard solo entries for the child productions of all
                // production parts in the overlapping seasons; Distinct asks only once for a child
                // shared by several productions.
                var productionCastSoloEntries = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, new BasicCastFilter
                {
                    Seasons         = ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod),
                    OnlyPublished   = true,
                    Productions     = productions.SelectMany(p => p.ProductionParts.Select(pp => pp.ChildProduction)).Distinct(),
                });

                // Keeps only entries flagged Publish that have at least one person passing the
                // EqualsNone test against 0 and ts_evt.PersNrNULL. The query is lazy and runs
                // again each time it is filtered below.
                basicCastSoloEntries = productionCastSoloEntries.Where(aa => aa.Publish && aa.Persons.Any(p => p.PersNr.EqualsNone(0, ts_evt.PersNrNULL)));
            }

            writer.WriteStartElement("Seasons");
            // The same period gives the same overlapping seasons as the cast filter above, so cast
            // entries and written seasons line up.
            foreach (ts_DataSpielzeit season in ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod))
            {
                writer.WriteStartElement("Season");
                writer.WriteAttributeString("SeasonName", season.Name);

                writer.WriteStartElement("Productions");

                // A production is written under every exported season it belongs to, so it can
                // appear several times in the file, each time with that season's activities.
                foreach (ts_DataStueck production in productions.Where(n => n.Seasons.Contains(season)))
                {
                    this.ReportProgress(++step, total, null);

                    writer.WriteStartElement("Production");

                    writer.WriteAttributeString("ProductionId", production.SNr.ToString());
                    writer.WriteAttributeString("Title", production.Originaltitel);
                    writer.WriteAttributeString("IsPublished", production.WebPublish.ToString().ToLower());

                    writer.WriteStartElement("Genre");
                    writer.WriteAttributeString("GenreId", production.Genre.TypID.ToString());
                    writer.WriteAttributeString("GenreName", production.Genre.Name);
                    writer.WriteEndElement();

                    // The production's own team is the set of entries that are basic cast of this
                    // production number in this season.
                    IEnumerable<ts_DataBesetzungStdSoli> productionTeam  = basicCastSoloEntries.Where(n => n.IsBasicCastOfProductionInSeason(production.SNr, season));
                    WriteProductionPart(writer, production, productionTeam, m_withCast);

                    // Parts whose child is the parent itself are skipped, so a production is not
                    // listed again as its own part; the rest follow Sort, and an empty result
                    // writes no ProductionParts element.
                    var productionParts = production.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);
                    if (productionParts.Any())
                    {
                        writer.WriteStartElement("ProductionParts");
                        foreach (ts_DataStueckeTeil part in productionParts)
                        {
                            writer.WriteStartElement("Production");
                            writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                            writer.WriteAttributeString("ProductionTitle", part.ChildProduction.Originaltitel);
                            writer.WriteAttributeString("Sort", part.Sort.ToString());

                            // Each part's cast is selected by the child production's id, for the
                            // same season.
                            IEnumerable<ts_DataBesetzungStdSoli> basicCastEntries = basicCastSoloEntries.Where(n => n.IsBasicCastOfProductionInSeason(part.ChildProductionId, season));
                            WriteProductionPart(writer, part.ChildProduction, basicCastEntries, m_withCast);

                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }

                    // Only activities of this production whose date lies in this season's period
                    // are written here, which divides the production's activities among its
                    // seasons.
                    WriteActivities(writer, activities.Where(n => n.Snr == production.SNr && season.Period.ContainsDate(n.Datum, false)), subactivities);

                    writer.WriteElementStringIfNotEmpty("ModifiedOn", production.LastModified.ToString("s"));

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the production's text fields and then, only when casts are exported,
        /// ProductionTeamCastList and DefaultCastList. Both lists loop over the production's
        /// published dispo roles with a matching Snr, not over the entries, so each such role gets
        /// a Role element even when nobody is cast in it.
        /// </summary>
        private static void WriteProductionPart(
            XmlWriter writer, ts_DataStueck production, IEnumerable<ts_DataBesetzungStdSoli> team, bool withCast)
        {
            writer.WriteElementStringIfNotEmpty("Language", production.Language);
            writer.WriteElementStringIfNotEmpty("Writer", production.Komponist);
            writer.WriteElementStringIfNotEmpty("Text1", production.L10);
            writer.WriteElementStringIfNotEmpty("Text2", production.L20);
            writer.WriteElementStringIfNotEmpty("Text3", production.L30);
            writer.WriteElementStringIfNotEmpty("Text4", production.L40);
            writer.WriteElementStringIfNotEmpty("Text5", production.L50);
            writer.WriteElementStringIfNotEmpty("Text6", production.L60);
            writer.WriteElementStringIfNotEmpty("Text7", production.L70);

            if (!withCast)
                return;

            // production cast
            writer.WriteStartElement("ProductionTeamCastList");
            // Production-team entries are grouped per role into a dictionary used only for
            // lookups, and the output order comes from the role loop below.
            var prodTeam = team.Where(n => n.BesetzungStd.StdVst == eInVst.Prod).GroupBy(n => n.BesetzungStd).OrderBy(g => g.Key.Pos).ToDictionary(g => g.Key, g=>g.ToList());
            IEnumerable<ts_DataBesetzungStd> prodRoles = production.Roles.Where(r => r.OwnerGroup.Modul == ts_Module.Dispo && r.StdVst == eInVst.Prod && r.Publish && r.Snr == production.SNr);
            
            foreach (ts_DataBesetzungStd prodRole in prodRoles)
            {
                List<ts_DataBesetzungStdSoli> teammembers;
                // On a miss TryGetValue leaves teammembers null, which WriteProductionTeam writes
                // as a Role without Cast children.
                prodTeam.TryGetValue(prodRole, out teammembers);
                WriteProductionTeam(writer, prodRole, teammembers);
            }
            writer.WriteEndElement();

            // basicCast
            writer.WriteStartElement("DefaultCastList");

            // Every entry whose role is not a production-team role counts as basic cast here.
            var basicCast = team.Where(n => n.BesetzungStd.StdVst != eInVst.Prod).GroupBy(n => n.BesetzungStd).OrderBy(g => g.Key.Pos).ToDictionary(g => g.Key, g => g.ToList());
            var roles = production.Roles.Where(r => r.OwnerGroup.Modul == ts_Module.Dispo && r.StdVst != eInVst.Prod && r.Publish && r.Snr == production.SNr);

            // The variable is declared outside the loop, but TryGetValue overwrites it with null
            // on a miss, so one role's entries never carry over to the next role.
            List<ts_DataBesetzungStdSoli> basicCastEntries;
            foreach (ts_DataBesetzungStd role in roles)
            {
                basicCast.TryGetValue(role, out basicCastEntries);
                WriteBasicCastAll(writer, role, basicCastEntries);
            }

            writer.WriteEndElement();

        }

        /// <summary>
        /// Writes one Activities element, even when no activity matches, and skips null entries.
        /// </summary>
        private void WriteActivities([NotNull]XmlWriter writer, [NotNull]IEnumerable<ts_DataAuff> activities, [CanBeNull]IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            writer.WriteStartElement("Activities");
            foreach (ts_DataAuff activity in activities.Where(activity => activity != null))
            {
                WriteActivity(writer, activity, subactivities);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one Activity with its attributes and then child elements in a fixed order.
        /// subactivities is null for activities that are themselves sub-activities, so nesting
        /// stops after one level.
        /// </summary>
        private void WriteActivity([NotNull]XmlWriter writer, [NotNull]ts_DataAuff activity, [CanBeNull]IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            writer.WriteStartElement("Activity");
            writer.WriteAttributeString("ActivityId", activity.AuffNr.ToString());
            writer.WriteAttributeString("Start", activity.Start.ToString("s"));
            // The public start time comes from the press text when one exists and is in the press,
            // otherwise from the production. WritePresstext makes the same choice, and
            // PublishEndTime below follows the same rule.
            writer.WriteAttributeString("PublishStartTime", (activity.Pressetext == null || activity.Pressetext.NotInPress ? activity.Stueck.PublicStartTime : activity.Pressetext.PublicStartTime).ToString().ToLower());
            writer.WriteAttributeString("PrintStartTime", activity.VonZeitDrucken.ToString().ToLower());
            writer.WriteAttributeString("End", activity.End.ToString("s"));
            writer.WriteAttributeString("PublishEndTime", (activity.Pressetext == null || activity.Pressetext.NotInPress ? activity.Stueck.PublicEndTime : activity.Pressetext.PublicEndTime).ToString().ToLower());
            writer.WriteAttributeString("PrintEndTime", activity.BisZeitDrucken.ToString().ToLower());
            writer.WriteAttributeString("PlanningStatus", activity.Status.ToString());

            IEnumerable<ts_DataBesetzungData> casts;

            // Without details both flags are written as false, so IsBookable and IsPublished are
            // always present.
            if (activity.AuffDetails != null)
            {
                writer.WriteAttributeString("IsBookable", activity.AuffDetails.IsBookable.ToString().ToLower());
                writer.WriteAttributeString("IsPublished", activity.AuffDetails.IsPublished.ToString().ToLower());
                // A null external ID counts as 0, so the attribute is written only for positive
                // IDs.
                if ((activity.AuffDetails.ExterneSpielplanID ?? 0) > 0)
                    writer.WriteAttributeString("ExActivityId", activity.AuffDetails.ExterneSpielplanID.ToString());
            }
            else
            {
                writer.WriteAttributeString("IsBookable", false.ToString().ToLower());
                writer.WriteAttributeString("IsPublished", false.ToString().ToLower());
            }

            writer.WriteStartElement("Stage");
            writer.WriteAttributeString("StageId", activity.ZrNr.ToString());
            writer.WriteAttributeString("StageName", activity.Buehne.Name);
            writer.WriteEndElement();   // Stage

            // BookingStatus is written only when the details exist and carry a status object.
            if (activity.AuffDetails != null && activity.AuffDetails.VKStatus != null)
            {
                writer.WriteStartElement("BookingStatus");
                writer.WriteAttributeString("BookingStatusId", activity.AuffDetails.VKStatusID.ToString());
                writer.WriteAttributeString("BookingStatusName", activity.AuffDetails.VKStatus.VKStatusBez);
                writer.WriteEndElement();   // BookingStatus
            }

            writer.WriteStartElement("ActivityType");
            writer.WriteAttributeString("ActivityTypeId", activity.AuffTNr.ToString());
            writer.WriteAttributeString("Name", activity.AuffTyp.Name);
            writer.WriteAttributeString("PublishName", activity.AuffTyp.PrintName);
            writer.WriteAttributeString("IsPerformance", (activity.AuffTyp.Category == ts_Category.Performance).ToString().ToLower());
            writer.WriteEndElement();   // ActivityType

            WritePriceGroup(writer, activity.EffectivPriceCategory);

            WriteSubscriptions(writer, activity.Subscriptions);

            WritePresstext(writer, activity);

            casts = Enumerable.Empty<ts_DataBesetzungData>();
            // m_casts is checked as well as the flag because it stays null until a cast export has
            // run.
            if (m_withCast && m_casts != null)
                casts = m_casts[activity.AuffNr];

            // The activity's own CastList keeps only casts whose role belongs to the activity's
            // production. Casts for roles of child productions come from the same sequence but are
            // written per part by WriteProductionParts.
            WriteCastList(writer, casts.Where(n => n.BesetzungStd.Snr == activity.Snr), m_withCast);

            WriteCastedScenesData(writer, activity.CastedScenes);
            
            WriteProductionParts(writer,  casts, activity);

            // Top-level activities pass the dictionary here, and nested ones pass null.
            WriteSubActivities(writer, activity, subactivities);

            // ChangeNote needs the details object, so activities without details get no such
            // element.
            if (activity.AuffDetails != null)
                writer.WriteElementStringIfNotEmpty("ChangeNote", activity.AuffDetails.PublicChangeNote);

            writer.WriteElementStringIfNotEmpty("NumberOfPerformance",           activity.GetProductionNo(true));
            writer.WriteElementStringIfNotEmpty("NumberOfPerformanceAllSeasons", activity.GetProductionNo(false));
            writer.WriteElementStringIfNotEmpty("ModifiedOn", activity.LastModified.ToString("s"));

            writer.WriteEndElement();   // Activity
        }

        /// <summary>
        /// Writes a SubActivities element only when the dictionary exists and holds a non-null list
        /// for this activity; otherwise nothing is written.
        /// </summary>
        private void WriteSubActivities([NotNull]XmlWriter writer, [NotNull]ts_DataAuff activity, [CanBeNull]IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            if (subactivities == null)
                return;

            List<ts_DataAuff> activityList;

            if (!subactivities.TryGetValue(activity, out activityList))
                return;

            if (activityList != null)
                WriteSubActivities(writer, activityList);
        }

        /// <summary>
        /// For each part other than the production itself, writes the casts whose role belongs to
        /// that child production. When casts are off, WriteCastList writes nothing, so each part's
        /// Production element stays empty.
        /// </summary>
        private void WriteProductionParts(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, ts_DataAuff activity)
        {
            var productionParts = activity.Stueck.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);
            if (productionParts.Any())
            {
                writer.WriteStartElement("ProductionParts");
                foreach (ts_DataStueckeTeil part in productionParts)
                {
                    writer.WriteStartElement("Production");
                    writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                    writer.WriteAttributeString("Title", part.ChildProduction.Originaltitel);

                    WriteCastList(writer, casts.Where(n => n.BesetzungStd.Snr == part.ChildProductionId), m_withCast);

                    writer.WriteEndElement();   // Production
                }
                writer.WriteEndElement();   // ProductionParts
            }
        }

        /// <summary>
        /// When there is no press text, or it is not in the press, only an Off-type production
        /// writes a Title, taken from the activity's Bemerkung. Otherwise the title and text fields
        /// come from the press text.
        /// </summary>
        private static void WritePresstext([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity)
        {
            if (activity.Pressetext == null || activity.Pressetext.NotInPress)
            {
                if (activity.Stueck.Type == ProductionType.Off)
                {
                    writer.WriteElementStringIfNotEmpty("Title", activity.Bemerkung);
                }
            }
            else
            {
                var presstext = activity.Pressetext;

                writer.WriteElementStringIfNotEmpty("Title", activity.Pressetext.Originaltitel);
                writer.WriteElementStringIfNotEmpty("Writer", presstext.Komponist);
                writer.WriteElementStringIfNotEmpty("Text1", presstext.L10);
                writer.WriteElementStringIfNotEmpty("Text2", presstext.L20);
                writer.WriteElementStringIfNotEmpty("Text3", presstext.L30);
                writer.WriteElementStringIfNotEmpty("Text4", presstext.L40);
                writer.WriteElementStringIfNotEmpty("Text5", presstext.L50);
                writer.WriteElementStringIfNotEmpty("Text6", presstext.L60);
                writer.WriteElementStringIfNotEmpty("Text7", presstext.L70);
            }
        }

        /// <summary>
        /// An empty list writes nothing; otherwise each subscription is written with its number and
        /// long name.
        /// </summary>
        private static void WriteSubscriptions([NotNull] XmlWriter writer, [NotNull]IList<ts_DataAbo_Auff> activitySubscriptions)
        {
            if (!activitySubscriptions.Any())
                return;

            writer.WriteStartElement("Subscriptions");
            foreach (ts_DataAbo_Auff activitySubscription in activitySubscriptions)
            {
                writer.WriteStartElement("Subscription");
                writer.WriteAttributeString("SubscriptionId", activitySubscription.zuAboNr.ToString());
                writer.WriteAttributeString("Name", activitySubscription.Subscription.LongName);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// A null price category writes no PriceGroup element.
        /// </summary>
        private static void WritePriceGroup([NotNull]XmlWriter writer, [CanBeNull]ts_DataPreise pricegroup)
        {
            if (pricegroup == null)
                return;

            writer.WriteStartElement("PriceGroup");
            writer.WriteAttributeString("PriceGroupId", pricegroup.PreisNr.ToString());
            writer.WriteAttributeString("Code", pricegroup.ShortName);
            writer.WriteAttributeString("Range", pricegroup.Name);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each sub-activity is written with a null dictionary, so sub-activities of sub-activities
        /// are not written.
        /// </summary>
        private void WriteSubActivities([NotNull]XmlWriter writer, [NotNull]IEnumerable<ts_DataAuff> activities)
        {
            writer.WriteStartElement("SubActivities");
            foreach (ts_DataAuff activity in activities.Where(activity => activity != null))
            {
                WriteActivity(writer, activity, null);
            }
            writer.WriteEndElement();
        }

        private void WriteCastedScenesData(XmlWriter writer, IEnumerable<ts_DataActivityScene> castedScenes)
        {
            // Entries with neither a scene nor a scheduled basic cast would give an empty element
            // and are dropped; if none remain, no CastedScenes element is written.
            var scenesWithCastInfo = castedScenes.Where(c => c.Scene != null || c.ScheduledBasicCast != null).ToList();
            if(scenesWithCastInfo.Count == 0) return;
            
            writer.WriteStartElement("CastedScenes");

            foreach (ts_DataActivityScene castedScene in scenesWithCastInfo)
            {
                WriteCastedSceneData(writer, castedScene);
            }

            writer.WriteEndElement();   // CastedScenes
        }

        private void WriteCastedSceneData(XmlWriter writer, ts_DataActivityScene castedScene)
        {
            writer.WriteStartElement("CastedScene");

            // Either attribute pair can be missing, but the filter above ensures at least one is
            // written.
            if (castedScene.Scene != null)
            {
                writer.WriteAttributeString("SceneId", castedScene.Scene.SceneId.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("SceneName", castedScene.Scene.Name);    
            }

            if (castedScene.ScheduledBasicCast != null)
            {
                // ScheduledBasicCast is nullable; GetVal supplies the numeric id and ToString the
                // name.
                writer.WriteAttributeString("ScheduledBasicCastId", castedScene.ScheduledBasicCast.Value.GetVal().ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("ScheduledBasicCast", castedScene.ScheduledBasicCast.Value.ToString());
            }
            
            writer.WriteEndElement();   // CastedScene
        }

        /// <summary>
        /// Writes nothing when casts are off; otherwise CastList is always written, even when
        /// empty.
        /// </summary>
        private static void WriteCastList(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, bool withCast)
        {
            if (!withCast)
                return;

            writer.WriteStartElement("CastList");

            // group by role to ensure similar roles are grouped inside one role tag
            IEnumerable<IGrouping<ts_DataBesetzungStd,ts_DataBesetzungData>> roleCasts = 
                casts.Where(n => n.BesetzungStd.StdVst != eInVst.Prod && n.BesetzungStd.Publish)
                     .OrderBy(n => n.BesetzungStd.Pos).ThenBy(n => n.BesSort)
                     .GroupBy(n => n.BesetzungStd);

            foreach (var roleCast in roleCasts)
            {
                WriteCast(writer, roleCast);
            }

            writer.WriteEndElement(); // CastList
        }

        /// <summary>
        /// Skips a group whose role is null or has no RolleLtgD. Casts without a person are
        /// skipped, and each remaining one is written with its BesSort as Position.
        /// </summary>
        private static void WriteCast(XmlWriter writer, IGrouping<ts_DataBesetzungStd, ts_DataBesetzungData> castGroup)
        {
            ts_DataBesetzungStd role = castGroup.Key;

            if(role == null || role.RolleLtgD == null)
                return; // nothing to write

            writer.WriteStartElement("Role");

            writer.WriteAttributeString("Sort", role.Pos.ToString());
            writer.WriteAttributeString("GroupSort", role.Plakat.ToString());
            writer.WriteAttributeString("AlternateGroupSort", role.Leporello.ToString());

            writer.WriteAttributeString("RoleId", role.Rolleid.ToString());
            writer.WriteAttributeString("RoleName", role.RoleExport);
            writer.WriteAttributeString("IsStarRole", role.IsStarRole.ToString().ToLower());
            writer.WriteAttributeString("CategoryId", role.RolleLtgID.ToString());
            if(role.RoleCategory != null)
                writer.WriteAttributeString("RoleCategory", role.RoleCategory.Name);

            foreach (ts_DataBesetzungData cast in castGroup)
            {
                if(cast.Person == null)
                    continue;

                WriteCast(writer, cast.Person, cast.BesSort);
            }

            writer.WriteEndElement(); // Role
        }

        /// <summary>
        /// Writes the same role attributes as WriteCast and WriteBasicCastAll, then one Cast for
        /// each entry whose Person1 is present and not locked, ordered by BesSort. Null castEntries
        /// gives a Role without children.
        /// </summary>
        private static void WriteProductionTeam(
            XmlWriter writer,
            ts_DataBesetzungStd role, 
            [CanBeNull] IEnumerable<ts_DataBesetzungStdSoli> castEntries)
        {
            writer.WriteStartElement("Role");

            writer.WriteAttributeString("Sort", role.Pos.ToString());
            writer.WriteAttributeString("GroupSort", role.Plakat.ToString());
            writer.WriteAttributeString("AlternateGroupSort", role.Leporello.ToString());

            writer.WriteAttributeString("RoleId", role.Rolleid.ToString());
            writer.WriteAttributeString("RoleName", role.RoleExport);
            writer.WriteAttributeString("IsStarRole", role.IsStarRole.ToString().ToLower());
            writer.WriteAttributeString("CategoryId", role.RolleLtgID.ToString());
            if (role.RoleCategory != null)
                writer.WriteAttributeString("RoleCategory", role.RoleCategory.Name);

            if (castEntries != null)
            {
                foreach (ts_DataBesetzungStdSoli cast in castEntries.Where(n => !n.IsPerson1Locked && n.Person1 != null).OrderBy(c => c.BesSort))
                {
                    WriteCast(writer, cast.Person1, cast.BesSort);
                }
            }

            writer.WriteEndElement();//Role
        }

        /// <summary>
        /// One row per person of a solo entry, built by GetBasicCastSoloistExportData and written
        /// as one DefaultCast element by WriteBasicCast.
        /// </summary>
        private struct BasicCastSoloistExportData
        {
            public ts_DataPersonal Person { get; set; }
            public int Position { get; set; }
            public int AlternateNo { get; set; }
            public int UnderstudyRank { get; set; }
        }

        private static void WriteBasicCast(XmlWriter writer, BasicCastSoloistExportData exportData)
        {
            writer.WriteStartElement("DefaultCast");

            writer.WriteAttributeString("Position"  , exportData.Position.ToString());
            writer.WriteAttributeString("AlternateNo", exportData.AlternateNo.ToString());
            writer.WriteAttributeString("UnderstudyRank", exportData.UnderstudyRank.ToString());

            writer.WriteAttributeString("PersonId", exportData.Person.PersNr.ToString());
            writer.WriteAttributeString("PersonName", exportData.Person.Nachname);
            writer.WriteAttributeString("PersonFirstname", exportData.Person.Vorname);
            writer.WriteAttributeString("PersonSearchname", exportData.Person.Suchname);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Requires.NotNull checks the person before anything is written. Callers pass BesSort as
        /// index, and it becomes the Position attribute.
        /// </summary>
        private static void WriteCast([NotNull]XmlWriter writer, [NotNull] ts_DataPersonal person, int index)
        {
            Requires.NotNull(person, "person");

            writer.WriteStartElement("Cast");
            writer.WriteAttributeString("Position", index.ToString());

            writer.WriteAttributeString("PersonId", person.PersNr.ToString());
            writer.WriteAttributeString("PersonName", person.Nachname);
            writer.WriteAttributeString("PersonFirstname", person.Vorname);
            writer.WriteAttributeString("PersonSearchname", person.Suchname);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gives one row per unlocked person, with Item1 of each tuple as AlternateNo and Item2 as
        /// the person; Position and UnderstudyRank come from the entry and are shared by all of its
        /// rows. An entry with BesSort 3 and two unlocked persons gives two rows, both with
        /// Position 3.
        /// </summary>
        private static IEnumerable<BasicCastSoloistExportData> GetBasicCastSoloistExportData(ts_DataBesetzungStdSoli soliData)
        {
            return soliData.GetUnLockedPersons().Select(person => new BasicCastSoloistExportData
            {
                Person = person.Item2,
                AlternateNo = person.Item1,
                Position = soliData.BesSort,
                UnderstudyRank = soliData.UnderstudyPosition,
            });
        }

        /// <summary>
        /// Writes the role attributes and then the DefaultCast rows of all entries, in entry order;
        /// null entries give a Role without children.
        /// </summary>
        private static void WriteBasicCastAll(XmlWriter writer, ts_DataBesetzungStd role, [CanBeNull] IEnumerable<ts_DataBesetzungStdSoli> basicCastEntries)
        {
            writer.WriteStartElement("Role");

            writer.WriteAttributeString("Sort", role.Pos.ToString());
            writer.WriteAttributeString("GroupSort", role.Plakat.ToString());
            writer.WriteAttributeString("AlternateGroupSort", role.Leporello.ToString());

            writer.WriteAttributeString("RoleId", role.Rolleid.ToString());
            writer.WriteAttributeString("RoleName", role.RoleExport);
            writer.WriteAttributeString("IsStarRole", role.IsStarRole.ToString().ToLower());
            writer.WriteAttributeString("CategoryId", role.RolleLtgID.ToString());
            if (role.RoleCategory != null)
                writer.WriteAttributeString("RoleCategory", role.RoleCategory.Name);

            if (basicCastEntries != null)
            {
                var basicCast = basicCastEntries.SelectMany(GetBasicCastSoloistExportData);
                foreach (var cast in basicCast)
                {
                    WriteBasicCast(writer, cast);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Loads the main activities without sub-activities, then their subscriptions, details,
        /// press texts and productions, which WriteActivity reads later. It changes the caller's
        /// filter, which DoExport relies on and resets.
        /// </summary>
        private static ts_DataAuff_C GetActivityData([NotNull]ActivityFilter filter)
        {
            filter.WithSubActivities = false;

            var filledActivities = new ts_DataAuff_C(ts_evt.aktConnection, filter);
            filledActivities.LoadAbo();
            filledActivities.LoadAuffDetails();
            filledActivities.LoadPressetext();
            filledActivities.LoadStuecke(true);

            return filledActivities;
        }

        /// <summary>
        /// Builds the activity filter for the period: cancelled activities are included, locked
        /// ones excluded, and only the combined base categories are loaded.
        /// </summary>
        [NotNull]
        private static ActivityFilter GetActivityFilter(Jalbeno.Framework.Tools.Zeitraum period)
        {
            return new ActivityFilter(period)
            {
                WithCanceled = true,
                WithLocked = false,

                BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.VP | ts_DataAuffTyp_C.ts_BaseCategorys.OP | ts_DataAuffTyp_C.ts_BaseCategorys.PR | ts_DataAuffTyp_C.ts_BaseCategorys.PP | 
                                ts_DataAuffTyp_C.ts_BaseCategorys.SP | ts_DataAuffTyp_C.ts_BaseCategorys.ZP | ts_DataAuffTyp_C.ts_BaseCategorys.SO | ts_DataAuffTyp_C.ts_BaseCategorys.SI |
                                ts_DataAuffTyp_C.ts_BaseCategorys.AB
            };
        }
        
        /// <summary>
        /// Creates the target directory if it is missing and returns an indenting writer using four
        /// spaces. The caller owns the writer and disposes it to finish the file.
        /// </summary>
        private static XmlWriter GetNewWriter(string fileName)
        {
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));
            return XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true, IndentChars = "    " });
        }

        /// <summary>
        /// Set at the start of each DoExport and read by all cast-writing methods.
        /// </summary>
        private bool m_withCast;

        /// <summary>
        /// Each read returns a new array holding the single file format.
        /// </summary>
        public override ITS_ExportTyp[] SupportedExportFormats
        {
            get
            {
                return new ITS_ExportTyp[]{ new JalbenoExportFileFormat() };
            }
        }

        /// <summary>
        /// Describes the file type offered by this provider: extension "xml", a filter text from
        /// the resources, ID 1 and a fixed description.
        /// </summary>
        private class JalbenoExportFileFormat : ITS_ExportTyp
        {
            public List<string> WriteExportFile(DataSet ds, string exportpath)
            {
                return null; // unused
            }


            public string FileExtention
            {
                get
                {
                    return "xml";
                }
            }


            public string FileFilter
            {
                get
                {
                    return Resources.JalbenoExportFileFormat_FileFilter;
                }
            }

            public ProgressBar setProzessBar { set { } }

            public int ID
            {
                get
                {
                    return 1;
                }
            }


            public string Description
            {
                get
                {
                    return "Jalbeno XML Format";
                }
            }
        }
    }
}
