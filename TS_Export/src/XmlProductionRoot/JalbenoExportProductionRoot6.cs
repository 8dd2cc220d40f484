/*
 * Writes one indented XML file describing the activities of an export period, arranged by season,
 * then production, then activity. DoExport first decides from the cast export period whether cast
 * data is included. It then loads the main activities and their sub-activities, and, when cast is
 * on, the published activity casts. It hands all of this to WriteProductions, which descends
 * through WriteProductionPart, WriteActivities and WriteActivity down to the per-person writers.
 * The fields m_withCast and m_casts are set in DoExport before any writing method reads them, so
 * that order has to stay. Sub-activities are written once, nested under their parent activity.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using Jalbeno.Export.Forms;
using Jalbeno.Export.FlexExport;
using Jalbeno.Export.Properties;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Writer;

using System.Diagnostics.CodeAnalysis;

#endregion

namespace Jalbeno.Export.XmlProductionRoot
{
    [ExportPage(typeof(ctrlFtpSettings), 10),
    ExportPage(typeof(ctrlGeneralSettings), 0)]
    public class JalbenoExportProductionRoot6 : ActivityExportBase
    {
        /// <summary>
        /// Also written as the Format attribute of the root element; the annotation marks the
        /// string as not needing localization.
        /// </summary>
        [LocalizationRequired(false)]
        public override string Name => "Jalbeno XML";

        /// <summary>
        /// Written as the Version attribute of the root element.
        /// </summary>
        public override string Version => "6.0";
        
        /// <summary>
        /// Appended after FullName in the XML comment at the top of the file.
        /// </summary>
        public override string Revision => "5";

        public override bool IsObsolete => true;

        /// <summary>
        /// Activity cast entries keyed by AuffNr, filled only when m_withCast is true; otherwise it
        /// stays unset, which WriteActivity checks before indexing.
        /// </summary>
        private ILookup<int, ts_DataBesetzungData> m_casts;
        /// <summary>
        /// Recomputed at the start of each DoExport call and read by WriteProductions,
        /// WriteActivity and WriteProductionParts, so it must be set before any of them run.
        /// </summary>
        private bool m_withCast;

        #region Export

        /// <summary>
        /// Runs the whole export and returns the single written file path; settings are written
        /// before productions, and casts are loaded before productions because WriteActivity reads
        /// m_casts.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            // Fully qualified because the local being declared is itself named Path; with
            // Bezeichnung "Spring", the file is Spring.xml inside the resolved export folder.
            var Path = System.IO.Path.Combine(settings.GetResolvedExportPath(),
                            settings.Bezeichnung + ".xml");
            // The using block disposes the writer, which flushes and closes the file even if an
            // exception leaves the export half written.
            using (var writer = GetNewWriter(Path))
            {
                // An empty period gives false; otherwise cast is on unless the start year is 1900
                // and the end year is 3000 together, so a period from 1900 to 3000 gives false
                // while one from 1900 to 2025 gives true.
                m_withCast = settings.CastExportPeriod.IsEmpty ? false : (settings.CastExportPeriod.Start.Year != 1900 || settings.CastExportPeriod.End.Year != 3000);
                
                
                writer.WriteComment("Export by Jalbeno, Provider " + FullName + "." + Revision);
                writer.WriteStartElement("Jalbeno");
                writer.WriteAttributeString("Format", Name);
                writer.WriteAttributeString("Version", Version);
                // Local time in the sortable "s" pattern, yyyy-MM-ddTHH:mm:ss, with no time zone
                // offset.
                writer.WriteAttributeString("CreatedOn", DateTime.Now.ToString("s"));
                writer.WriteAttributeString("CreatedBy", ts_evt.Security.User.FullUserName);

                WriteSettings(writer, settings, m_withCast);

                var filter = GetActivityFilter(settings.ExportPeriod);
                var activities = GetActivityData(filter);
                filter.WithSubActivities = true;
                filter.ParentActivities = activities;
                // Only sub-activities whose parent is among the loaded main activities are
                // fetched, grouped by their parent activity.
                var subactivities = GetSubActivities(filter);
                if (m_withCast)
                {
                    // Casts are loaded only for the main activities, restricted to published
                    // entries of the Dispo module.
                    var allCasts = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter(activities)
                                                                                        { OnlyPublished = true, Modul = ts_Module.Dispo});
                    // Roles and persons are loaded before grouping; WriteCast still skips any
                    // entry whose role or person is null.
                    allCasts.LoadRoles();
                    allCasts.LoadPersons();
                    // Indexing a lookup with a missing key yields an empty sequence, so activities
                    // without cast need no special case later.
                    m_casts = allCasts.ToLookup(n => n.AuffNr);                    
                }

                // Productions
                WriteProductions(writer, activities.LoadStuecke(true), activities, subactivities, settings);

                writer.WriteEndElement();
            }
            // The result lists exactly one file, the path computed at the top.
            return new ExportResult { ExportedFiles = new[] { Path }};
        }

        /// <summary>
        /// Loads the activities matched by the sub-activity filter and maps each ParentActivity to
        /// the list of its children.
        /// </summary>
        private IDictionary<ts_DataAuff, List<ts_DataAuff>> GetSubActivities(ActivityFilter filter)
        {
            var subActivityData = new ts_DataAuff_C(ts_evt.aktConnection, filter);
            return subActivityData.GroupBy(a => a.ParentActivity).ToDictionary(a => a.Key, a => a.ToList());
        }

        /// <summary>
        /// Dates use yyyy-MM-dd, and the boolean is lowercased, so true becomes "true" rather than
        /// "True".
        /// </summary>
        private static void WriteSettings(XmlWriter writer, ts_DataPlanExport settings, bool withCast)
        {
            writer.WriteStartElement("Exportsettings");
            writer.WriteElementString("Start-Date", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
            writer.WriteElementString("End-Date", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));
            writer.WriteElementString("WithCast", withCast.ToString(CultureInfo.InvariantCulture).ToLower());
        }

        private void WriteProductions(XmlWriter writer, ts_DataStueck_C productions,
                                            IEnumerable<ts_DataAuff> activities, 
                                            IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities,
                                      ts_DataPlanExport settings)
        {
            // Progress starts at 0 of the production count and advances once per production
            // written under a season.
            int cStueck = productions.Count;
            int cCurStueck = 0;
            
            ReportProgress(cCurStueck, cStueck);
            
            // Write Cast
            var bccCasts = Enumerable.Empty<ts_DataBesetzungStdSoli>();
            if (m_withCast)
            {
                // Collects the ChildProduction of every part, deduplicated. This includes any part
                // whose child equals its parent, even though such parts are left out when parts
                // are written.
                var castProductions = productions.SelectMany(p =>
                                        p.ProductionParts.Select(pp => pp.ChildProduction)).Distinct(); // Casts for Teilstücke auch laden
                var basicCasting = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection,
                                                new BasicCastFilter
                                                {   Seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod),
                                                    OnlyPublished = true,
                                                    Productions = castProductions,
                                                });
                // Keeps published basic cast entries that have at least one person whose PersNr is
                // neither 0 nor ts_evt.PersNrNULL. The query is deferred, so it is evaluated again
                // each time a production or part filters it.
                bccCasts = basicCasting.Where(aa => aa.Publish && aa.Persons.Any(p => p.PersNr.EqualsNone(0, ts_evt.PersNrNULL)));
            }

            writer.WriteStartElement("Seasons");
            // The same overlapping seasons used for the basic cast filter; each becomes one Season
            // element.
            foreach (var season in ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod))
            {
                writer.WriteStartElement("Season");
                writer.WriteAttributeString("SeasonName", season.Name);

                writer.WriteStartElement("Productions");
                // A production belonging to two overlapping seasons is written under both; a
                // production with none of them is not written at all.
                foreach (var production in productions.Where(n=>n.Seasons.Contains(season)))
                {
                    ReportProgress(++cCurStueck, cStueck);                    

                    writer.WriteStartElement("Production");
                    writer.WriteAttributeString("ProductionId", production.SNr.ToString());
                    writer.WriteAttributeString("Title", production.Originaltitel);
                    writer.WriteAttributeString("IsPublished", production.WebPublish.ToString().ToLower());
                    writer.WriteStartElement("Genre");
                    writer.WriteAttributeString("GenreId", production.Genre.TypID.ToString());
                    writer.WriteAttributeString("GenreName", production.Genre.Name);
                    writer.WriteEndElement();

                    // Narrows the basic cast to entries belonging to this production number within
                    // this season.
                    var basicCasting = bccCasts.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, production.SNr, season));
                    WriteProductionPart(writer, production, basicCasting, m_withCast);

                    // Parts that point back to the production itself are skipped, and the rest are
                    // ordered by Sort; the deferred query runs once for Any and again for the
                    // loop.
                    var productionList = production.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);
                    if (productionList.Any())
                    {
                        writer.WriteStartElement("ProductionParts");
                        foreach (var part in productionList)
                        {
                            writer.WriteStartElement("Production");
                            writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                            writer.WriteAttributeString("ProductionTitle", part.ChildProduction.Originaltitel);
                            writer.WriteAttributeString("Sort", part.Sort.ToString());
                            var partbasicCasting = bccCasts.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, part.ChildProductionId, season));
                            WriteProductionPart(writer, part.ChildProduction, partbasicCasting, m_withCast);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }

                    // Only activities of this production whose date falls in this season's period
                    // are written here; an activity outside every overlapping season appears
                    // nowhere.
                    WriteActivities(writer, activities.Where(n => n.Snr == production.SNr && season.Period.ContainsDate(n.Datum, false)), subactivities);
                    
                    writer.WriteElementStringIfNotEmpty("ModifiedOn", production.LastModified.ToString("s"));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement(); // Productions
                writer.WriteEndElement(); // Season
            }
            writer.WriteEndElement(); // Seasons
        }

        /// <summary>
        /// Writes the descriptive texts of a production and, when cast is on, two lists: production
        /// team roles, where StdVst is Nein, and default cast roles, where it is anything else.
        /// </summary>
        private static void WriteProductionPart(XmlWriter writer, ts_DataStueck production,
                                                                    IEnumerable<ts_DataBesetzungStdSoli> team,
                                                                    bool withCast)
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

            writer.WriteStartElement("ProductionTeamCastList");
            // defaultprodteam
            var defaultProdTeam = team.Where(n => n.BesetzungStd.StdVst == eInVst.Nein).GroupBy(n => n.BesetzungStd)
                                            .OrderBy(g => g.Key.Pos).ToDictionary(g => g.Key, g => g.ToList());
            // Roles are kept only if they belong to the Dispo module, are published and carry this
            // production's number; a role without entries still gets an empty Role element.
            foreach (var role in production.Roles.Where(r => r.OwnerGroup.Modul == ts_Module.Dispo && r.StdVst == eInVst.Nein && r.Publish && r.Snr == production.SNr))
            {
                List<ts_DataBesetzungStdSoli> data;
                // A missing role leaves data null, which WriteProductionTeam accepts and then
                // writes no persons.
                defaultProdTeam.TryGetValue(role, out data);
                WriteProductionTeam(writer, role, data);

            }
            writer.WriteEndElement(); // ProductionTeamCastList

            writer.WriteStartElement("DefaultCastList");
            // defaultcast
            var defaultCast = team.Where(n => n.BesetzungStd.StdVst != eInVst.Nein).GroupBy(n => n.BesetzungStd)
                                            .OrderBy(g => g.Key.Pos).ToDictionary(g => g.Key, g => g.ToList());

            // Same role filter as the team list, but for roles whose StdVst is not Nein.
            foreach (var role in production.Roles.Where(r => r.OwnerGroup.Modul == ts_Module.Dispo && r.StdVst != eInVst.Nein && r.Publish && r.Snr == production.SNr))
            {
                List<ts_DataBesetzungStdSoli> data;
                defaultCast.TryGetValue(role, out data);
                WriteBasicCastAll(writer, role, data);
            }
            writer.WriteEndElement(); //DefaultCastList
        }

        private void WriteActivities([NotNull] XmlWriter writer, [NotNull] IEnumerable<ts_DataAuff> activities,
                                                    [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            writer.WriteStartElement("Activities");
            // Null entries in the sequence are skipped rather than written.
            foreach (ts_DataAuff singleactivity in activities.Where(activity => activity != null))
            {
                WriteActivity(writer, singleactivity, subactivities);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one activity with its stage, booking status, type, price, subscriptions, press
        /// text, casts, scenes, production parts and sub-activities. Several branches depend on the
        /// AuffDetails and Pressetext loaded in GetActivityData.
        /// </summary>
        private void WriteActivity([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity, 
                                    [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            writer.WriteStartElement("Activity");
            writer.WriteAttributeString("ActivityId", activity.AuffNr.ToString());
            writer.WriteAttributeString("Start", activity.Start.ToString("s"));
            // Takes the production's public start time when there is no press text or it is marked
            // NotInPress, and the press text's time otherwise.
            writer.WriteAttributeString("PublishStartTime", (activity.Pressetext == null || activity.Pressetext.NotInPress ? activity.Stueck.PublicStartTime : activity.Pressetext.PublicStartTime).ToString().ToLower());
            writer.WriteAttributeString("PrintStartTime", activity.VonZeitDrucken.ToString().ToLower());
            writer.WriteAttributeString("End", activity.End.ToString("s"));
            writer.WriteAttributeString("PublishEndTime", (activity.Pressetext == null || activity.Pressetext.NotInPress ? activity.Stueck.PublicEndTime : activity.Pressetext.PublicEndTime).ToString().ToLower());
            writer.WriteAttributeString("PrintEndTime", activity.BisZeitDrucken.ToString().ToLower());
            writer.WriteAttributeString("PlanningStatus", activity.Status.ToString());
            
            // Without AuffDetails, IsBookable and IsPublished are both written as "false".
            if (activity.AuffDetails != null)
            {
                writer.WriteAttributeString("IsBookable", activity.AuffDetails.IsBookable.ToString().ToLower());
                writer.WriteAttributeString("IsPublished", activity.AuffDetails.IsPublished.ToString().ToLower());
                
                // The type test fails when the value is null, so null or 0 writes nothing, while
                // 42 writes ExActivityId="42".
                if (activity.AuffDetails.ExterneSpielplanID is int && activity.AuffDetails.ExterneSpielplanID > 0)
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

            // BookingStatus is written only when both the details and their VKStatus are present.
            if (activity.AuffDetails != null && activity.AuffDetails.VKStatus != null)
            {
                writer.WriteStartElement("BookingStatus");
                writer.WriteAttributeString("BookingStatusId", activity.AuffDetails.VKStatusID.ToString());
                writer.WriteAttributeString("BookingStatusName", activity.AuffDetails.VKStatus.VKStatusBez);
                writer.WriteEndElement();
            }
            
            writer.WriteStartElement("ActivityType");
            writer.WriteAttributeString("ActivityTypeId", activity.AuffTNr.ToString());
            writer.WriteAttributeString("Name", activity.AuffTyp.Name);
            writer.WriteAttributeString("PublishName", activity.AuffTyp.PrintName);
            // "true" only when the activity type's category is Serienspiel.
            writer.WriteAttributeString("IsPerformance", (activity.AuffTyp.Category == ts_Category.Serienspiel).ToString().ToLower());
            writer.WriteEndElement();

            WritePriceGroup(writer, activity.EffectivPriceCategory);
            // Subscriptions of item
            WriteSubscriptions(writer, activity.Subscriptions);
            // Presstext Data
            WritePresstext(writer, activity);
            // Cast with soloists
            var casts = Enumerable.Empty<ts_DataBesetzungData>();
            // With cast off, or with m_casts unset, casts stays empty.
            if (m_withCast && m_casts != null)
            {
                casts = m_casts[activity.AuffNr];                
            }
            // Only entries whose role belongs to this activity's own production go here; entries
            // for part productions are picked out by WriteProductionParts from the same unfiltered
            // casts.
            WriteCastList(writer, casts.Where(n => n.BesetzungStd.Snr == activity.Snr), m_withCast);

            // CastedScenesData
            WriteCastedScenesData(writer, activity.CastedScenes);
            // Cast with soloists of Production parts
            WriteProductionParts(writer, casts, activity);
            // SubActivities
            WriteSubActivities(writer, activity, subactivities);
            // Change note
            if (activity.AuffDetails != null)
            {
                // The change note needs AuffDetails, so activities without details never carry
                // one.
                writer.WriteElementStringIfNotEmpty("ChangeNote", activity.AuffDetails.PublicChangeNote);
            }
            // No of Performances
            writer.WriteElementStringIfNotEmpty("NumberOfPerformance", activity.GetProductionNo(true));
            writer.WriteElementStringIfNotEmpty("NumberOfPerformanceAllSeasons", activity.GetProductionNo(false));
            writer.WriteElementStringIfNotEmpty("ModifiedOn", activity.LastModified.ToString("s"));

            
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes nothing when the dictionary is null, as it is for nested sub-activities, or when
        /// the activity has no entry; this stops nesting after one level.
        /// </summary>
        private void WriteSubActivities([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity,
                                                [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            if (subactivities == null)
                return;

            List<ts_DataAuff> activities;
            if (!subactivities.TryGetValue(activity, out activities))
                return;

            if (activities != null)
                WriteSubActivities(writer, activities);
        }
        
        /// <summary>
        /// Uses the activity's production parts, skipping self-references and sorting by Sort. Each
        /// part gets its own CastList filtered by the child production number; with cast off, the
        /// Production elements are still written without cast.
        /// </summary>
        private void WriteProductionParts(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, ts_DataAuff activity)
        {
            var productionList = activity.Stueck.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);
            if (!productionList.Any()) 
                return;
            
            writer.WriteStartElement("ProductionParts");
            foreach (var part in productionList)
            {
                writer.WriteStartElement("Production");
                writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                writer.WriteAttributeString("Title", part.ChildProduction.Originaltitel);
                WriteCastList(writer, casts.Where(n => n.BesetzungStd.Snr == part.ChildProductionId), m_withCast);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();            
        }
        
        /// <summary>
        /// With no usable press text, only guest productions get a Title, taken from Bemerkung.
        /// Otherwise title, writer and the seven texts come from the press text.
        /// </summary>
        private static void WritePresstext([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity)
        {
            if (activity.Pressetext == null || activity.Pressetext.NotInPress)
            {
                if (activity.Stueck.Type != ProductionType.guestspiel)
                    return;

                writer.WriteElementStringIfNotEmpty("Title", activity.Bemerkung);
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
        /// An activity without subscriptions gets no Subscriptions element at all.
        /// </summary>
        private static void WriteSubscriptions([NotNull] XmlWriter writer, [NotNull] IList<ts_DataAbo_Auff> activitySubscriptions)
        {
            if (!activitySubscriptions.Any()) 
                return;
            
            writer.WriteStartElement("Subscriptions");

            foreach (var subscription in activitySubscriptions)
            {
                writer.WriteStartElement("Subscription");
                writer.WriteAttributeString("SubscriptionId", subscription.zuAboNr.ToString());
                writer.WriteAttributeString("Name", subscription.Subscription.LongName);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// A null price category writes nothing.
        /// </summary>
        private static void WritePriceGroup([NotNull] XmlWriter writer, [CanBeNull] ts_DataPreise pricegroup)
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
        /// Passes null for the dictionary, so sub-activities of sub-activities are never looked up.
        /// </summary>
        private void WriteSubActivities([NotNull] XmlWriter writer, [NotNull] IEnumerable<ts_DataAuff> activities)
        {
            writer.WriteStartElement("SubActivities");
            foreach (ts_DataAuff activity in activities.Where(a => a != null))
            {
                WriteActivity(writer, activity, null);
            }
            writer.WriteEndElement();
        }

        private void WriteCastedScenesData(XmlWriter writer, IEnumerable<ts_DataActivityScene> castedScenes)
        {
            // A scene entry is kept only if it has a Scene or a ScheduledBasicCast, and no
            // CastedScenes element is written when none remain.
            var castedScenesList = castedScenes.Where(c => c.Scene != null || c.ScheduledBasicCast.HasValue).ToList();
            if (castedScenesList.Count == 0)
                return;

            writer.WriteStartElement("CastedScenes");
            foreach (var castedScene in castedScenesList)
            {
                WriteCastedSceneData(writer, castedScene);
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// Either attribute pair is optional, so a CastedScene may carry scene attributes,
        /// scheduled cast attributes or both.
        /// </summary>
        private void WriteCastedSceneData(XmlWriter writer, ts_DataActivityScene castedScene)
        {
            writer.WriteStartElement("CastedScene");
            {
                if (castedScene.Scene != null)
                {
                    writer.WriteAttributeString("SceneId", castedScene.Scene.SceneId.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("SceneName", castedScene.Scene.Name);
                }
                if (castedScene.ScheduledBasicCast.HasValue)
                {
                    // The id comes from GetVal() on the value and the name from its ToString, both
                    // written only when a value is present.
                    writer.WriteAttributeString("ScheduledBasicCastId", castedScene.ScheduledBasicCast.Value.GetVal().ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("ScheduledBasicCast", castedScene.ScheduledBasicCast.Value.ToString());
                }
                writer.WriteEndElement();
            }
        }
        
        /// <summary>
        /// When cast is on, a CastList element is always written, even if it is empty. Entries need
        /// a role whose StdVst is not Nein and which is published, ordered by role Pos and then
        /// BesSort.
        /// </summary>
        private static void WriteCastList([NotNull] XmlWriter writer, 
                                          [NotNull] IEnumerable<ts_DataBesetzungData> casts, 
                                          bool withCast)
        {
            if (!withCast)
                return;

            writer.WriteStartElement("CastList");
            foreach (var cast in casts.Where(n => n.BesetzungStd.StdVst != eInVst.Nein && n.BesetzungStd.Publish)
                .OrderBy(n => n.BesetzungStd.Pos).ThenBy(n => n.BesSort))
            {
                WriteCast(writer, cast);
            }
            writer.WriteEndElement();
        }
        private static void WriteCast(XmlWriter writer, ts_DataBesetzungData cast)
        {
            // Entries missing their role, their person or the RolleLtgD category are silently
            // skipped, leaving no Role element.
            if (cast.BesetzungStd == null || cast.Person == null || cast.BesetzungStd.RolleLtgD == null)
                return;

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

        /// <summary>
        /// Writes the role attributes, then one Cast element per entry whose Person1 is set and not
        /// locked. Entries are ordered by BesSort, which also becomes the Position.
        /// </summary>
        private static void WriteProductionTeam([NotNull] XmlWriter writer, [NotNull] ts_DataBesetzungStd role,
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
            {
                writer.WriteAttributeString("RoleCategory", role.RoleCategory.Name);
            }
            if (castEntries != null)
            {
                foreach (var cast in castEntries.Where(n => !n.IsPerson1Locked && n.Person1 != null).OrderBy(c => c.BesSort))
                {
                    WriteCast(writer, cast.Person1, cast.BesSort);
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Produces one record per unlocked person, with Item1 as AlternateNo and Item2 as the
        /// person; an entry with BesSort 3 and two unlocked persons yields two records that both
        /// have Position 3.
        /// </summary>
        [NotNull]
        private static IEnumerable<BasicCastSoloistExportData> GetBasicCastSoloistExportData([NotNull] ts_DataBesetzungStdSoli soliData)
        {
            return soliData.GetUnLockedPersons().Select(person => new BasicCastSoloistExportData
                {
                    Person = person.Item2,
                    AlternateNo = person.Item1,
                    Position = soliData.BesSort,
                    UnderstudyRank = soliData.UnderstudyPosition
                });
        }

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

        /// <summary>
        /// Guards the person before anything is written, so a null person cannot leave a
        /// half-written Cast element behind.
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
        
        /// <summary>
        /// Writes the role attributes, then one DefaultCast element per unlocked person across all
        /// entries for the role; a null sequence gives a Role element with no persons.
        /// </summary>
        private static void WriteBasicCastAll(XmlWriter writer, ts_DataBesetzungStd role,
                                                [CanBeNull] IEnumerable<ts_DataBesetzungStdSoli> basicCastEntries)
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
                var exportData = basicCastEntries.SelectMany(GetBasicCastSoloistExportData);
                foreach (var entry in exportData)
                {
                    WriteBasicCast(writer, entry);
                }
            }
            writer.WriteEndElement();
        }

        #endregion

        #region DataObject Helpers
       
        [NotNull]
        private static ts_DataAuff_C GetActivityData([NotNull] ActivityFilter filter)
        {
            // This changes the caller's filter object; DoExport depends on the order in which it
            // later flips this flag to true.
            filter.WithSubActivities = false;
            var activities = new ts_DataAuff_C(ts_evt.aktConnection, filter);
            // Subscriptions, details, press texts and productions are loaded up front because
            // WriteActivity reads them for every activity.
            activities.LoadAbo();
            activities.LoadAuffDetails();
            activities.LoadPressetext();
            activities.LoadStuecke(true); 
            return activities;
        }

        [NotNull]
        private static ActivityFilter GetActivityFilter(Zeitraum period)
        {
            // Covers every base category, includes cancelled activities and excludes locked ones.
            return new ActivityFilter(period)
            {
                BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.AllType,
                WithCanceled = true,
                WithLocked = false
            };
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Holds the values for one DefaultCast element, so that each unlocked person of a basic
        /// cast entry becomes a separate row.
        /// </summary>
        private struct BasicCastSoloistExportData
        {
            public ts_DataPersonal Person { get; set; }
            public int Position { get; set; }
            public int AlternateNo { get; set; }
            public int UnderstudyRank { get; set; }
        }
        
        private static XmlWriter GetNewWriter(String fileName)
        {
            // Creates the target folder if needed; XmlWriter.Create then replaces any existing
            // file of that name.
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));

            return XmlWriter.Create(fileName, new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "    "
                });
        }

        #endregion


        #region Not Used

        /// <summary>
        /// Describes the file format to the base class; WriteExportFile returns null without
        /// touching the data set.
        /// </summary>
        class JalbenoExportFileFormat : ITS_ExportTyp
        {
            public List<String> WriteExportFile(DataSet ds, String exportpath)
            {
                return null;
            }

            public String FileExtention { get { return "xml"; } }
            public String FileFilter { get { return Resources.JalbenoExportFileFormat_FileFilter; } }

            /// <summary>
            /// The setter discards whatever progress bar is assigned.
            /// </summary>
            public ProgressBar setProzessBar
            {
                set { }
            }

             public int ID { get { return 1; } }
            public String Description { get { return "Jalbeno XML Format"; } }
        }

        /// <summary>
        /// Each read builds a new array holding a new format instance.
        /// </summary>
        public override ITS_ExportTyp[] SupportedExportFormats { get { return new ITS_ExportTyp[] { new JalbenoExportFileFormat() }; } }

        #endregion
    }
}
