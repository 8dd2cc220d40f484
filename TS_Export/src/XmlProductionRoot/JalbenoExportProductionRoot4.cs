/*
 * Writes one indented XML file of seasons, productions and their activities for the export period.
 * DoExport sets the shared m_withCast flag and, when it is set, loads the activity casts into
 * m_casts; the writer methods read both. DoExport then hands productions, activities and
 * sub-activities to WriteProductions. WriteProductions nests each production's texts, default
 * cast, parts and activities under the seasons that overlap the period. Each activity then writes
 * its stage, type, prices, subscriptions, press text, casts, scenes and direct sub-activities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.FlexExport;
using Jalbeno.Export.Forms;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using ts_evt = Jalbeno.DataClasses.Global.ts_evt;

namespace Jalbeno.Export.XmlProductionRoot
{
    /// <summary>
    /// Exportiert im Jalbeno Format
    /// </summary>
    [ExportPage(typeof (ctrlGeneralSettings), 0)]
    [ExportPage(typeof (ctrlFtpSettings), 10)]
    public class JalbenoExportProductionRoot4 : ActivityExportBase
    {
        #region Struct BasicCastSoloistExportData

        /// <summary>
        /// Holds one exported default-cast person: the entry's BesSort as Position, the person's
        /// slot as AlternateNo and the entry's UnderstudyPosition as UnderstudyRank.
        /// </summary>
        private struct BasicCastSoloistExportData
        {
            public ts_DataPersonal Person { get; set; }
            public int Position { get; set; }
            public int AlternateNo { get; set; }
            public int UnderstudyRank { get; set; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Casts of the exported activities, keyed by AuffNr. It is filled by DoExport only when
        /// m_withCast is true, and otherwise keeps its previous value, so readers check both.
        /// </summary>
        private ILookup<int, ts_DataBesetzungData> m_casts;
        /// <summary>
        /// Set at the start of each DoExport and read by every cast-writing step. It must be
        /// assigned before WriteSettings and WriteProductions run.
        /// </summary>
        private bool m_withCast;

        #endregion

        #region Name

        [LocalizationRequired(false)]
        public override string Name
        {
            get { return "Jalbeno XML"; }
        }

        #endregion

        #region Version

        public override string Version
        {
            get { return "4.0"; }
        }

        #endregion

        #region Revision

        public override string Revision
        {
            get { return "3"; }
        }

        #endregion

        #region IsObsolete

        public override bool IsObsolete
        {
            get { return true; }
        }

        #endregion

        #region DoExport

        /// <summary>
        /// Builds the target path, opens the writer, writes the root header and settings, then
        /// loads data and writes the productions. Example: a Bezeichnung of "Plan" gives Plan.xml
        /// inside the resolved export folder.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            var exportedFilePath = Path.Combine(settings.GetResolvedExportPath(), settings.Bezeichnung + ".xml");

            using (var writer = GetNewWriter(exportedFilePath))
            {
                // Cast data is exported only for a non-empty CastExportPeriod that does not both
                // start in year 1900 and end in year 3000. For example, a start in year 1900 with
                // an end in any other year than 3000 still turns casts on.
                m_withCast = !settings.CastExportPeriod.IsEmpty && (settings.CastExportPeriod.Start.Year != 1900 || settings.CastExportPeriod.End.Year != 3000);

                writer.WriteComment("Export by Jalbeno, Provider " + FullName + "." + Revision);
                writer.WriteStartElement("Jalbeno");

                writer.WriteAttributeString("Format", Name);
                writer.WriteAttributeString("Version", Version);

                // The "s" format gives a sortable local timestamp with no time zone offset.
                writer.WriteAttributeString("CreatedOn", DateTime.Now.ToString("s"));
                writer.WriteAttributeString("CreatedBy", ts_evt.Security.User.FullUserName);

                WriteSettings(writer, settings, m_withCast);

                // The same filter object is reused: GetActivityData first sets WithSubActivities
                // to false for the main load, and only afterwards is it switched to load children
                // of exactly those activities. Reversing these steps would mix sub-activities into
                // the main list.
                var activityFilter = GetActivityFilter(settings.ExportPeriod);
                var activities = GetActivityData(activityFilter);

                activityFilter.WithSubActivities = true;
                activityFilter.ParentActivities = activities;

                var sa = GetSubActivities(activityFilter);

                // Casts are loaded only for the main activities, limited to published Dispo
                // entries, with roles and persons loaded before grouping.
                if (m_withCast)
                {
                    var castFilter = new CastFilter(activities) { OnlyPublished = true, Modul = ts_Module.Dispo };
                    var castsData = new ts_DataBesetzungData_C(ts_evt.aktConnection, castFilter);

                    castsData.LoadRoles();
                    castsData.LoadPersons();

                    // Grouping by AuffNr lets WriteActivity fetch an activity's casts with one
                    // indexer call. The ILookup indexer yields an empty sequence for activities
                    // without casts.
                    m_casts = castsData.ToLookup(n => n.AuffNr);
                }

                // The productions are the ones loaded by LoadStuecke for these activities, so only
                // productions with at least one activity in the period get listed.
                WriteProductions(writer, activities.LoadStuecke(), activities, sa, settings);

                writer.WriteEndElement();
            }

            // Only the single XML file is reported.
            return new ExportResult { ExportedFiles = new[] { exportedFilePath } };
        }

        #endregion

        #region GetSubActivities

        /// <summary>
        /// Loads the activities matched by the sub-activity filter and groups them by their
        /// ParentActivity object. WriteSubActivities later looks each main activity up in this
        /// dictionary.
        /// </summary>
        private IDictionary<ts_DataAuff, List<ts_DataAuff>> GetSubActivities(ActivityFilter filter)
        {
            var activityData = new ts_DataAuff_C(ts_evt.aktConnection, filter);
            return activityData.GroupBy(a => a.ParentActivity).ToDictionary(a => a.Key, a => a.ToList());
        }

        #endregion

        #region WriteSettings

        /// <summary>
        /// Writes the export period as yyyy-MM-dd dates and the cast flag.
        /// </summary>
        private static void WriteSettings(XmlWriter writer, ts_DataPlanExport settings, bool withCast)
        {
            writer.WriteStartElement("Exportsettings");
            writer.WriteElementString("Start-Date", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
            writer.WriteElementString("End-Date", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));

            // The invariant conversion plus ToLower gives "true" or "false" regardless of the UI
            // culture.
            writer.WriteElementString("WithCast", withCast.ToString(CultureInfo.InvariantCulture).ToLower());
        }

        #endregion

        #region WriteProductions

        /// <summary>
        /// Writes one Season element per season overlapping the export period. Within a season it
        /// lists each production of that season with its genre, texts, default cast, parts and the
        /// activities falling into the season's period. Progress starts at 0 and advances once per
        /// written production.
        /// </summary>
        private void WriteProductions([NotNull] XmlWriter writer, [NotNull] ts_DataStueck_C productions, [NotNull] IEnumerable<ts_DataAuff> activities, [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities, [NotNull] ts_DataPlanExport settings)
        {
            var count = productions.Count;
            var i = 0;

            ReportProgress(i, count, null);

            // Stays empty when casts are off, so the per-production filters below yield nothing.
            var basicCasts = Enumerable.Empty<ts_DataBesetzungStdSoli>();

            if (m_withCast)
            {
                // Basic casts are loaded for all seasons overlapping the period and for the
                // distinct child productions of every production part. This includes parts whose
                // child equals the parent, which the parts listing below skips.
                var filter = new BasicCastFilter
                {
                    Seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod),
                    OnlyPublished = true,
                    Productions = productions.SelectMany(p => p.ProductionParts, (p, pp) => pp.ChildProduction).Distinct()
                };

                var basicCastData = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, filter);
                // Keeps published entries with at least one person passing the EqualsNone check
                // against 0 and PersNrNULL. The query is deferred, so it is filtered again on each
                // enumeration.
                basicCasts = basicCastData.Where(aa => aa.Publish && aa.Persons.Any(p => p.PersNr.EqualsNone(0, ts_evt.PersNrNULL)));
            }

            writer.WriteStartElement("Seasons");

            foreach (var season in ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod))
            {
                writer.WriteStartElement("Season");
                writer.WriteAttributeString("SeasonName", season.Name);

                writer.WriteStartElement("Productions");
                // A production assigned to several overlapping seasons is written once under each
                // of them.
                foreach (var production in productions.Where(n => n.Seasons.Contains(season)))
                {
                    ReportProgress(++i, count, null);

                    writer.WriteStartElement("Production");

                    writer.WriteAttributeString("ProductionId", production.SNr.ToString());
                    writer.WriteAttributeString("Title", production.Originaltitel);

                    writer.WriteStartElement("Genre");
                    writer.WriteAttributeString("GenreId", production.Genre.TypID.ToString());
                    writer.WriteAttributeString("GenreName", production.Genre.Name);
                    writer.WriteEndElement();

                    // Narrows the basic casts to those ExportTools accepts for this production
                    // number and season.
                    var stueckBasicCasts = basicCasts.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, production.SNr, season));

                    WriteProductionPart(writer, production, stueckBasicCasts, m_withCast);

                    // Parts whose child is the production itself are excluded, so a production
                    // that lists only itself gets no ProductionParts element.
                    var parts = production.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);

                    if (parts.Any())
                    {
                        writer.WriteStartElement("ProductionParts");
                        foreach (var part in parts)
                        {
                            writer.WriteStartElement("Production");
                            writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                            writer.WriteAttributeString("ProductionTitle", part.ChildProduction.Originaltitel);
                            writer.WriteAttributeString("Sort", part.Sort.ToString());
                            var partBasicCasts = basicCasts.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, part.ChildProductionId, season));
                            WriteProductionPart(writer, part.ChildProduction, partBasicCasts, m_withCast);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }

                    // Activities are matched by production number and by their date lying inside
                    // this season's period. An activity of a production is therefore listed only
                    // under the season containing its date.
                    WriteActivities(writer, activities.Where(n => n.Snr == production.SNr && season.Period.ContainsDate(n.Datum)), subactivities);

                    writer.WriteElementStringIfNotEmpty("ModifiedOn", production.LastModified.ToString("s"));

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion

        #region WriteProductionPart

        /// <summary>
        /// Writes a production's language, writer and seven text fields, leaving out empty ones.
        /// With casts on, it adds two lists built from the production's published Dispo roles of
        /// this production number. ProductionTeamCastList holds the Produktionsteam roles and
        /// DefaultCastList holds all other roles.
        /// </summary>
        private static void WriteProductionPart([NotNull] XmlWriter writer, [NotNull] ts_DataStueck production, [NotNull] IEnumerable<ts_DataBesetzungStdSoli> team, bool withCast)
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

            // Without casts the element ends after the texts, with neither cast list present.
            if (!withCast)
            {
                return;
            }

            writer.WriteStartElement("ProductionTeamCastList");
            // Basic cast entries are grouped by their role object so each role can find its
            // entries. The OrderBy has no effect once the groups go into a dictionary.
            var teamList = team.Where(n => n.BesetzungStd.StdVst == eInVst.Produktionsteam)
                .GroupBy(n => n.BesetzungStd)
                .OrderBy(g => g.Key.Pos)
                .ToDictionary(g => g.Key, g => g.ToList());

            // The roles, not the cast entries, decide what is written. A published team role with
            // no entries still produces an empty Role element, and entries whose role is not in
            // this list are dropped.
            var teamRoles = production.Roles.Where(r => r.OwnerGroup.Modul == ts_Module.Dispo && r.Snr == production.SNr && r.StdVst == eInVst.Produktionsteam && r.Publish);

            foreach (var role in teamRoles)
            {
                List<ts_DataBesetzungStdSoli> castEntries;
                // A role without a matching group leaves castEntries null, which
                // WriteProductionTeam treats as "no persons".
                teamList.TryGetValue(role, out castEntries);

                WriteProductionTeam(writer, role, castEntries);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("DefaultCastList");

            // Mirror of the team split: every role other than Produktionsteam goes into the
            // default cast list.
            var defaults = team.Where(n => n.BesetzungStd.StdVst != eInVst.Produktionsteam)
                .GroupBy(n => n.BesetzungStd)
                .OrderBy(g => g.Key.Pos)
                .ToDictionary(g => g.Key, g => g.ToList());

            var defaultRoles = production.Roles.Where(r => r.OwnerGroup.Modul == ts_Module.Dispo && r.Snr == production.SNr && r.StdVst != eInVst.Produktionsteam && r.Publish);

            foreach (var role in defaultRoles)
            {
                List<ts_DataBesetzungStdSoli> soloists;
                defaults.TryGetValue(role, out soloists);

                WriteBasicCastAll(writer, role, soloists);
            }

            writer.WriteEndElement();
        }

        #endregion

        #region WriteActivities

        /// <summary>
        /// Null entries in the sequence are skipped.
        /// </summary>
        private void WriteActivities([NotNull] XmlWriter writer, [NotNull] IEnumerable<ts_DataAuff> activities, [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            writer.WriteStartElement("Activities");

            foreach (var activity in activities.Where(activity => activity != null))
            {
                WriteActivity(writer, activity, subactivities);
            }
            writer.WriteEndElement();
        }

        #endregion

        #region WriteActivity

        /// <summary>
        /// Writes one Activity element: the identity, times and status attributes, then its stage,
        /// booking status, type, price group, subscriptions, press text, casts, scenes, parts and
        /// sub-activities, followed by the change note, performance numbers and modification time.
        /// </summary>
        private void WriteActivity([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity, [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            writer.WriteStartElement("Activity");
            writer.WriteAttributeString("ActivityId", activity.AuffNr.ToString());

            writer.WriteAttributeString("Start", activity.Start.ToString("s"));
            writer.WriteAttributeString("End", activity.End.ToString("s"));
            writer.WriteAttributeString("PlanningStatus", activity.Status.ToString());

            // With no AuffDetails both flags are written as "false" and no ExActivityId appears. A
            // non-positive external id is also omitted.
            if (activity.AuffDetails != null)
            {
                writer.WriteAttributeString("IsBookable", activity.AuffDetails.IsBookable.ToString().ToLower());
                writer.WriteAttributeString("IsPublished", activity.AuffDetails.IsPublished.ToString().ToLower());

                if (activity.AuffDetails.ExterneSpielplanID > 0)
                {
                    writer.WriteAttributeString("ExActivityId", activity.AuffDetails.ExterneSpielplanID.ToString());
                }
            }
            else
            {
                writer.WriteAttributeString("IsBookable", false.ToString().ToLower());
                writer.WriteAttributeString("IsPublished", false.ToString().ToLower());
            }

            writer.WriteStartElement("Stage");
            writer.WriteAttributeString("StageId", activity.ZrNr.ToString());
            writer.WriteAttributeString("StageName", activity.Buehne.Name);
            writer.WriteEndElement();

            // The BookingStatus element is written only when details and their VKStatus both
            // exist.
            if (activity.AuffDetails != null)
            {
                if (activity.AuffDetails.VKStatus != null)
                {
                    writer.WriteStartElement("BookingStatus");
                    writer.WriteAttributeString("BookingStatusId", activity.AuffDetails.VKStatusID.ToString());
                    writer.WriteAttributeString("BookingStatusName", activity.AuffDetails.VKStatus.VKStatusBez);
                    writer.WriteEndElement();
                }
            }

            writer.WriteStartElement("ActivityType");
            writer.WriteAttributeString("ActivityTypeId", activity.AuffTNr.ToString());
            writer.WriteAttributeString("Name", activity.AuffTyp.Name);
            writer.WriteAttributeString("PublishName", activity.AuffTyp.PrintName);
            writer.WriteAttributeString("IsPerformance", (activity.AuffTyp.Category == ts_Category.Performance).ToString().ToLower());

            writer.WriteEndElement();

            WritePriceGroup(writer, activity.EffectivPriceCategory);

            WriteSubscriptions(writer, activity.Subscriptions);

            WritePresstext(writer, activity);

            // Casts come from m_casts only when casts are on and the lookup was filled; otherwise
            // every cast list below gets an empty sequence.
            IEnumerable<ts_DataBesetzungData> activityCasts = Enumerable.Empty<ts_DataBesetzungData>();

            if (m_withCast && m_casts != null)
            {
                activityCasts = m_casts[activity.AuffNr];
            }

            // Only casts whose role belongs to the activity's own production go here; casts of its
            // child productions are written by WriteProductionParts.
            WriteCastList(writer, activityCasts.Where(n => n.BesetzungStd.Snr == activity.Snr), m_withCast);

            WriteCastedScenesData(writer, activity.CastedScenes);

            WriteProductionParts(writer, activityCasts, activity);

            WriteSubActivities(writer, activity, subactivities);

            if (activity.AuffDetails != null)
            {
                writer.WriteElementStringIfNotEmpty("ChangeNote", activity.AuffDetails.PublicChangeNote);
            }

            // The two calls differ only by the false argument passed to GetProductionNo. Empty
            // results are left out.
            writer.WriteElementStringIfNotEmpty("NumberOfPerformance", activity.GetProductionNo());
            writer.WriteElementStringIfNotEmpty("NumberOfPerformanceAllSeasons", activity.GetProductionNo(false));
            writer.WriteElementStringIfNotEmpty("ModifiedOn", activity.LastModified.ToString("s"));

            writer.WriteEndElement();
        }

        #endregion

        #region WriteSubActivities

        /// <summary>
        /// Writes the SubActivities block only when the dictionary exists and holds a non-null list
        /// for this exact activity object. Otherwise nothing is written, not even an empty element.
        /// </summary>
        private void WriteSubActivities([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity, [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            if (subactivities == null)
            {
                return;
            }

            List<ts_DataAuff> subs;

            if (!subactivities.TryGetValue(activity, out subs))
            {
                return;
            }

            if (subs != null)
            {
                WriteSubActivities(writer, subs);
            }
        }

        #endregion

        #region WriteProductionParts

        /// <summary>
        /// Lists the activity production's parts, skipping self-parts, in Sort order. Each part
        /// carries the cast list of its child production, filtered from the same activity casts.
        /// With casts off, each Production element has only its id and title.
        /// </summary>
        private void WriteProductionParts(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, ts_DataAuff activity)
        {
            var parts = activity.Stueck.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);

            if (parts.Any())
            {
                writer.WriteStartElement("ProductionParts");
                foreach (var part in parts)
                {
                    writer.WriteStartElement("Production");
                    writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                    writer.WriteAttributeString("Title", part.ChildProduction.Originaltitel);
                    WriteCastList(writer, casts.Where(n => n.BesetzungStd.Snr == part.ChildProductionId), m_withCast);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        #endregion

        #region WritePresstext

        /// <summary>
        /// When press text is missing or marked NotInPress, only a production of type Client writes
        /// a Title, taken from the activity's Bemerkung. In every other such case nothing is
        /// written. Otherwise the title and seven texts come from the press text.
        /// </summary>
        private static void WritePresstext([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity)
        {
            if (activity.Pressetext == null || activity.Pressetext.NotInPress)
            {
                if (activity.Stueck.Type == ProductionType.Client)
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

        #endregion

        #region WriteSubscriptions

        /// <summary>
        /// An empty subscription list writes no Subscriptions element at all.
        /// </summary>
        private static void WriteSubscriptions([NotNull] XmlWriter writer, [NotNull] IList<ts_DataAbo_Auff> activitySubscriptions)
        {
            if (!activitySubscriptions.Any())
            {
                return;
            }

            writer.WriteStartElement("Subscriptions");

            foreach (var activitySubscription in activitySubscriptions)
            {
                writer.WriteStartElement("Subscription");
                writer.WriteAttributeString("SubscriptionId", activitySubscription.zuAboNr.ToString());
                writer.WriteAttributeString("Name", activitySubscription.Subscription.LongName);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        #endregion

        #region WritePriceGroup

        /// <summary>
        /// No PriceGroup element is written when the activity has no effective price category.
        /// </summary>
        private static void WritePriceGroup([NotNull] XmlWriter writer, [CanBeNull] ts_DataPreise pricegroup)
        {
            if (pricegroup == null)
            {
                return;
            }

            writer.WriteStartElement("PriceGroup");
            writer.WriteAttributeString("PriceGroupId", pricegroup.PreisNr.ToString());
            writer.WriteAttributeString("Code", pricegroup.ShortName);
            writer.WriteAttributeString("Range", pricegroup.Name);
            writer.WriteEndElement();
        }

        #endregion

        #region WriteSubActivities

        /// <summary>
        /// Sub-activities are written with a null dictionary, so nesting stops after one level even
        /// if a sub-activity has children of its own.
        /// </summary>
        private void WriteSubActivities([NotNull] XmlWriter writer, [NotNull] IEnumerable<ts_DataAuff> activities)
        {
            writer.WriteStartElement("SubActivities");
            foreach (var activity in activities.Where(a => a != null))
            {
                WriteActivity(writer, activity, null);
            }
            writer.WriteEndElement();
        }

        #endregion

        #region WriteScenesData

        private void WriteCastedScenesData(XmlWriter writer, IEnumerable<ts_DataActivityScene> castedScenes)
        {
            // Scenes with neither a Scene nor a scheduled basic cast carry nothing to write. If
            // none remain, no CastedScenes element is written.
            var scenes = castedScenes.Where(c => c.Scene != null || c.ScheduledBasicCast.HasValue).ToList();

            if (scenes.Count == 0)
            {
                return;
            }

            writer.WriteStartElement("CastedScenes");

            foreach (var scene in scenes)
            {
                WriteCastedSceneData(writer, scene);
            }

            writer.WriteEndElement();
        }

        #endregion

        #region WriteSceneData

        /// <summary>
        /// Each attribute pair appears only if its source is set. A scene with only a scheduled
        /// basic cast therefore has no SceneId.
        /// </summary>
        private void WriteCastedSceneData(XmlWriter writer, ts_DataActivityScene castedScene)
        {
            writer.WriteStartElement("CastedScene");
            if (castedScene.Scene != null)
            {
                writer.WriteAttributeString("SceneId", castedScene.Scene.SceneId.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("SceneName", castedScene.Scene.Name);
            }
            if (castedScene.ScheduledBasicCast.HasValue)
            {
                // Writes the value returned by GetVal as an invariant number, alongside the
                // value's ToString form.
                writer.WriteAttributeString("ScheduledBasicCastId", castedScene.ScheduledBasicCast.Value.GetVal().ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("ScheduledBasicCast", castedScene.ScheduledBasicCast.Value.ToString());
            }
            writer.WriteEndElement();
        }

        #endregion

        #region WriteCastList

        /// <summary>
        /// With casts off, not even an empty CastList element is written.
        /// </summary>
        private static void WriteCastList(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, bool withCast)
        {
            if (!withCast)
            {
                return;
            }

            writer.WriteStartElement("CastList");

            // Production team roles and unpublished roles are dropped here. For example, roles at
            // Pos 2 and 1 with BesSort 3 and 1 come out as Pos 1, then Pos 2, and ties are broken
            // by BesSort.
            var ordered = casts.Where(n => n.BesetzungStd.StdVst != eInVst.Produktionsteam && n.BesetzungStd.Publish).OrderBy(n => n.BesetzungStd.Pos).ThenBy(n => n.BesSort);

            foreach (var cast in ordered)
            {
                WriteCast(writer, cast);
            }
            writer.WriteEndElement();
        }

        #endregion

        #region WriteCast

        /// <summary>
        /// Writes a Role element with its attributes and a single Cast child for the cast's person.
        /// </summary>
        private static void WriteCast(XmlWriter writer, ts_DataBesetzungData cast)
        {
            // An entry missing its role, its person or the role's RolleLtgD is skipped entirely,
            // leaving no empty Role behind.
            if (cast.BesetzungStd == null || cast.Person == null || cast.BesetzungStd.RolleLtgD == null)
            {
                return;
            }

            writer.WriteStartElement("Role");

            writer.WriteAttributeString("Sort", cast.BesetzungStd.Pos.ToString());
            writer.WriteAttributeString("GroupSort", cast.BesetzungStd.Plakat.ToString());
            writer.WriteAttributeString("AlternateGroupSort", cast.BesetzungStd.Leporello.ToString());
            writer.WriteAttributeString("RoleId", cast.BesetzungStd.Rolleid.ToString());
            writer.WriteAttributeString("RoleName", cast.BesetzungStd.RoleExport);
            writer.WriteAttributeString("IsStarRole", cast.BesetzungStd.IsStarRole.ToString().ToLower());
            writer.WriteAttributeString("CategoryId", cast.BesetzungStd.RolleLtgID.ToString());
            if (cast.BesetzungStd.RoleCategory != null)
            {
                writer.WriteAttributeString("RoleCategory", cast.BesetzungStd.RoleCategory.Name);
            }

            WriteCast(writer, cast.Person, cast.BesSort);
            writer.WriteEndElement();
        }

        #endregion

        #region WriteProductionTeam

        /// <summary>
        /// Writes the attributes of a team role, then one Cast per usable entry, using only Person1
        /// of each entry.
        /// </summary>
        private static void WriteProductionTeam(XmlWriter writer, ts_DataBesetzungStd role, [CanBeNull]IEnumerable<ts_DataBesetzungStdSoli> castEntries)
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
            {
                writer.WriteAttributeString("RoleCategory", role.RoleCategory.Name);
            }

            if (castEntries != null)
            {
                // Locked or empty Person1 slots are skipped. Remaining entries are ordered by
                // BesSort, which also becomes each Cast's Position.
                foreach (var castEntry in castEntries.Where(n => !n.IsPerson1Locked && n.Person1 != null).OrderBy(c => c.BesSort))
                {
                    WriteCast(writer, castEntry.Person1, castEntry.BesSort);
                }
            }

            writer.WriteEndElement();
        }

        #endregion

        #region WriteBasicCast

        /// <summary>
        /// Writes one DefaultCast element from a record prepared by GetBasicCastSoloistExportData.
        /// </summary>
        private static void WriteBasicCast(XmlWriter writer, BasicCastSoloistExportData exportData)
        {
            writer.WriteStartElement("DefaultCast");

            writer.WriteAttributeString("Position", exportData.Position.ToString());
            writer.WriteAttributeString("AlternateNo", exportData.AlternateNo.ToString());
            writer.WriteAttributeString("UnderstudyRank", exportData.UnderstudyRank.ToString());
            writer.WriteAttributeString("PersonId", exportData.Person.PersNr.ToString());
            writer.WriteAttributeString("PersonName", exportData.Person.Nachname);
            writer.WriteAttributeString("PersonFirstname", exportData.Person.Vorname);
            writer.WriteAttributeString("PersonSearchname", exportData.Person.Suchname);

            writer.WriteEndElement();
        }

        #endregion

        #region WriteCast

        /// <summary>
        /// Writes one Cast element. Callers pass the entry's BesSort as the index, so Position
        /// repeats when entries share a BesSort.
        /// </summary>
        private static void WriteCast([NotNull] XmlWriter writer, [NotNull] ts_DataPersonal person, int index)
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

        #endregion

        #region GetBasicCastSoloistExportData

        /// <summary>
        /// WriteBasicCastAll flattens every entry through this method. GetUnLockedPersons supplies
        /// slot and person pairs, and Item1 becomes AlternateNo.
        /// </summary>
        private static IEnumerable<BasicCastSoloistExportData> GetBasicCastSoloistExportData(ts_DataBesetzungStdSoli soliData)
        {
            // Empty slots, PersNrNULL and locked slots are not exported. AlternateNo is the 1-based
            // slot in the person array. If slot 2 is skipped, the output has AlternateNo 1 and 3,
            // leaving a gap. All persons of one entry share its BesSort as Position and its
            // UnderstudyPosition as rank.
            return soliData.GetUnLockedPersons()
                           .Where(person => person.Item2.PersNr != ts_evt.PersNrNULL)
                           .Select(person => new BasicCastSoloistExportData { Person = person.Item2, AlternateNo = person.Item1, Position = soliData.BesSort, UnderstudyRank = soliData.UnderstudyPosition });
        }

        #endregion

        #region WriteBasicCastAll

        /// <summary>
        /// Writes the attributes of a default-cast role, then one DefaultCast per exportable person
        /// across all its entries, in entry order.
        /// </summary>
        private static void WriteBasicCastAll(XmlWriter writer, ts_DataBesetzungStd role, [CanBeNull]IEnumerable<ts_DataBesetzungStdSoli> basicCastEntries)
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
            {
                writer.WriteAttributeString("RoleCategory", role.RoleCategory.Name);
            }

            if (basicCastEntries != null)
            {
                // One entry with three unlocked persons yields three DefaultCast elements, all
                // sharing the entry's Position.
                var exportData = basicCastEntries.SelectMany(GetBasicCastSoloistExportData);
                foreach (var data in exportData)
                {
                    WriteBasicCast(writer, data);
                }
            }

            writer.WriteEndElement();
        }

        #endregion

        #region GetActivityData

        /// <summary>
        /// Loads the main activities together with their subscriptions, details, press texts and
        /// productions, all of which the writer methods read.
        /// </summary>
        [NotNull]
        private static ts_DataAuff_C GetActivityData([NotNull] ActivityFilter filter)
        {
            // Changes the caller's filter, which DoExport relies on when it later turns
            // sub-activities back on.
            filter.WithSubActivities = false;

            var activityData = new ts_DataAuff_C(ts_evt.aktConnection, filter);
            activityData.LoadAbo();
            activityData.LoadAuffDetails();
            activityData.LoadPressetext();
            activityData.LoadStuecke();

            return activityData;
        }

        #endregion

        #region GetActivityFilter
        /// <summary>
        /// Selects activities of all base categories in the period, excluding canceled and locked
        /// ones.
        /// </summary>
        [NotNull]
        private static ActivityFilter GetActivityFilter(Zeitraum period)
        {
            return new ActivityFilter(period)
                       {
                           BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.ALL,
                           WithCanceled = false,
                           WithLocked = false
                       };
        }

        #endregion

        #region GetNewWriter

        /// <summary>
        /// Creates the target folder if needed and indents the output by four spaces.
        /// </summary>
        private static XmlWriter GetNewWriter(string fileName)
        {
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));
            return XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true, IndentChars = "    " });
        }

        #endregion

        #region Nested classes

        // ReSharper disable ClassNeverInstantiated.Local
        private class JalbenoExportFileFormat : ITS_ExportTyp
        {
            #region WriteExportFile

            /// <summary>
            /// Ignores both arguments and returns null.
            /// </summary>
            public List<String> WriteExportFile(DataSet ds, string exportpath)
            {
                return null;
            }

            #endregion

            #region FileExtention

            public String FileExtention
            {
                get
                {
                    return "xml";
                }
            }

            #endregion

            #region FileFilter

            public String FileFilter
            {
                get
                {
                    return Properties.Resources.JalbenoExportFileFormat_FileFilter;
                }
            }

            #endregion

            #region setProzessBar

            public System.Windows.Forms.ProgressBar setProzessBar
            {
                set
                {
                }
            }

            #endregion

            #region ID

            /// <summary>
            /// Fixed identifier of this format.
            /// </summary>
            public int ID
            {
                get
                {
                    return 1;
                }
            }

            #endregion

            #region Description
            
            public string Description
            {
                get { return "Jalbeno XML Format"; }
            }
            #endregion
        }

        // ReSharper restore ClassNeverInstantiated.Local

        #endregion

        #region SupportedExportFormats

        public override ITS_ExportTyp[] SupportedExportFormats
        {
            // A new format instance is created on each read.
            get { return new[] { new JalbenoExportFileFormat() }; }
        }

        #endregion
    }
}
