/*
 * Writes one indented XML file that lists, season by season, the productions of the export period
 * with their texts, their team and default casts, and their scheduled activities. DoExport opens
 * the writer, decides whether cast is included, writes the root attributes and settings, and loads
 * the top-level activities. It then reuses the same filter to load sub-activities grouped by
 * parent, and, when cast is included, fills a per-activity cast lookup. WriteProductions then
 * walks seasons, productions, production parts and activities, and WriteActivity reads the
 * instance fields m_withCast and m_casts. Those fields must therefore be set in DoExport before
 * any writing method runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.Forms;
using Jalbeno.Export.FlexExport;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.XmlProductionRoot
{
    [ExportPage(typeof(ctrlGeneralSettings), 0)]
    [ExportPage(typeof(ctrlFtpSettings), 10)]
    public class JalbenoExportProductionRoot5 : ActivityExportBase
    {
        /// <summary>
        /// Published cast rows grouped by activity number (AuffNr). It is filled in DoExport only
        /// when cast is exported, so WriteActivity checks it for null before indexing.
        /// </summary>
        private ILookup<int, DataClasses.Dispo.ts_DataBesetzungData> m_casts;
        /// <summary>
        /// Set at the start of each DoExport from the cast export period. It gates the cast queries
        /// and every cast-related list in the output.
        /// </summary>
        private bool m_withCast;

        /// <summary>
        /// Marks the returned literal as not needing localization. The value is written as the root
        /// element's Format attribute.
        /// </summary>
        [LocalizationRequired(false)]
        public override string Name
        {
            get { return "Jalbeno XML"; }
        }

        /// <summary>
        /// The version of this export file format
        /// </summary>
        public override string Version
        {
            // Written as the root element's Version attribute.
            get { return "5.0"; }
        }

        /// <summary>
        /// Appended after a dot to FullName in the header comment, giving a text that ends in ".4".
        /// </summary>
        public override string Revision { get { return "4"; } }

        public override bool IsObsolete { get { return true; } }        

        /// <summary>
        /// Produces exactly one file and returns its path. Any exception thrown while writing
        /// leaves a partially written file, because the writer is disposed by the using block.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            // The file name is the export's Bezeichnung plus ".xml" inside the resolved export
            // path. For example, Bezeichnung "Spielplan" gives "<path>/Spielplan.xml".
            var fullPath = Path.Combine(settings.GetResolvedExportPath(), settings.Bezeichnung + ".xml");
            using (var writer = GetNewWriter(fullPath))
            {
                // Cast is included only when the cast period is non-empty and does not start in
                // year 1900 and end in year 3000. Only the years are compared. A period from
                // 1900-06-01 to 3000-01-01 therefore also disables cast, while one ending in 2999
                // enables it.
                m_withCast = !settings.CastExportPeriod.IsEmpty && (settings.CastExportPeriod.Start.Year != 1900 || settings.CastExportPeriod.End.Year != 3000);
                
                writer.WriteComment("Export by Jalbeno, Provider " + FullName + "." + Revision);
                
                writer.WriteStartElement("Jalbeno");
                
                writer.WriteAttributeString("Format", Name);
                writer.WriteAttributeString("Version", Version);
                // The "s" format gives the sortable local time pattern yyyy-MM-ddTHH:mm:ss without
                // an offset.
                writer.WriteAttributeString("CreatedOn", DateTime.Now.ToString("s"));
                writer.WriteAttributeString("CreatedBy", DataClasses.Global.ts_evt.Security.User.FullUserName);

                WriteSettings(writer, settings, m_withCast);

                // The filter covers all base categories and includes canceled activities, but
                // excludes locked ones.
                var activityFilter = GetActivityFilter(settings.ExportPeriod);

                // GetActivityData forces WithSubActivities to false on this filter, so only
                // top-level activities are loaded here.
                var activities = GetActivityData(activityFilter);

                // The same filter object is switched to sub-activities restricted to the loaded
                // parents. This must happen after GetActivityData, because that method resets the
                // flag to false.
                activityFilter.WithSubActivities = true;
                activityFilter.ParentActivities = activities;

                var subActivities = GetSubActivities(activityFilter);

                if (m_withCast)
                {
                    // Cast is loaded only for the already loaded activities, only for published
                    // entries, and only for the Dispo module.
                    var cast = new DataClasses.Dispo.ts_DataBesetzungData_C( 
                        DataClasses.Global.ts_evt.aktConnection, 
                        new DataClasses.Dispo.CastFilter(activities)
                            {
                                OnlyPublished = true,
                                Modul = DataClasses.ts_Module.Dispo
                            });
                    
                    // Roles and persons are loaded before the lookup is built, so that WriteCast
                    // can read BesetzungStd and Person on each row.
                    cast.LoadRoles();
                    cast.LoadPersons();

                    // Several cast rows share one AuffNr. The lookup lets WriteActivity fetch all
                    // of an activity's rows at once.
                    m_casts = cast.ToLookup(n => n.AuffNr);
                }

                // The production collection obtained from the loaded activities drives the season
                // and production loop. The activity collection itself supplies the activities
                // written per production.
                WriteProductions(writer, activities.LoadStuecke(true), activities, subActivities, settings);

                // Closes the root element before the using block disposes the writer and closes
                // the file.
                writer.WriteEndElement();
            }

            return new ExportResult
            {
                ExportedFiles = new[]{ fullPath }
            };

        }


        /// <summary>
        /// Runs the filter (already switched to sub-activities) and groups the result by
        /// ParentActivity. Because ToDictionary rejects null keys, every returned activity must
        /// have a ParentActivity. Lookups in WriteSubActivities depend on how ts_DataAuff compares
        /// for equality.
        /// </summary>
        private IDictionary<ts_DataAuff, List<ts_DataAuff>> GetSubActivities(DataClasses.Dispo.ActivityFilter filter)
        {
            var activities = new ts_DataAuff_C(DataClasses.Global.ts_evt.aktConnection, filter);
            return activities.GroupBy(a => a.ParentActivity)
                             .ToDictionary(a => a.Key, a => a.ToList());
        }
        

        /// <summary>
        /// Writes the export period dates as yyyy-MM-dd and the cast flag as computed in DoExport.
        /// </summary>
        private static void WriteSettings(XmlWriter writer, ts_DataPlanExport settings, bool withCast)
        {
            writer.WriteStartElement("Exportsettings");

            writer.WriteElementString("Start-Date", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
            writer.WriteElementString("End-Date", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));
            // bool.ToString yields "True" or "False". It is lowered to "true" or "false", the form
            // XML booleans use.
            writer.WriteElementString("WithCast", withCast.ToString(CultureInfo.InvariantCulture).ToLower());
        }
        
        private void WriteProductions(XmlWriter writer, 
            ts_DataStueck_C productions, 
            IEnumerable<ts_DataAuff> activities, 
            IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities, 
            ts_DataPlanExport settings)
        {
            // The maximum is the number of productions. The counter advances once for every
            // production written under a season.
            var progressMax = productions.Count;
            var progress = 0;

            ReportProgress(progress, progressMax);

            // When cast is off, this empty sequence makes every team filter below yield nothing.
            IEnumerable<ts_DataBesetzungStdSoli> allCasts = Enumerable.Empty<ts_DataBesetzungStdSoli>();

            if (m_withCast)
            {
                // Basic casts are loaded for the overlapping seasons, only published ones, and
                // only for the distinct child productions referenced by any production part.
                var allCast = new ts_DataBesetzungStdSoli_C(DataClasses.Global.ts_evt.aktConnection, new BasicCastFilter
                {
                    Seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod),
                    OnlyPublished = true,
                    Productions = productions.SelectMany(p => p.ProductionParts.Select(pp => pp.ChildProduction)).Distinct()
                });

                // Keeps published entries that have at least one person whose PersNr is neither 0
                // nor PersNrNULL. The Where is deferred, so it runs again each time a team
                // sequence below is enumerated.
                allCasts = allCast.Where(
                    aa => aa.Publish
                        && aa.Persons.Any(
                            p =>
                            p.PersNr.EqualsNone(new[]
                             {
                                 0,
                                 DataClasses.Global.ts_evt.PersNrNULL
                             })));
            }                 

            writer.WriteStartElement("Seasons");

            // The same overlapping seasons used for the cast filter. The outer loop groups all
            // output by season.
            foreach (var season in ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod))
            {
                writer.WriteStartElement("Season");
                writer.WriteAttributeString("SeasonName", season.Name);

                writer.WriteStartElement("Productions");

                // A production is written under each season listed in its Seasons. A production
                // spanning two seasons therefore appears twice, each time with only that season's
                // activities.
                foreach (var production in productions.Where(n => n.Seasons.Contains(season)))
                {
                    ReportProgress(++progress, progressMax);

                    writer.WriteStartElement("Production");
                    writer.WriteAttributeString("ProductionId", production.SNr.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Title", production.Originaltitel);

                    writer.WriteStartElement("Genre");
                    writer.WriteAttributeString("GenreId", production.Genre.TypID.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("GenreName", production.Genre.Name);
                    writer.WriteEndElement();

                    // Deferred filter that narrows the basic casts to this production number and
                    // season.
                    var team = allCasts.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, production.SNr, season));

                    WriteProductionPart(writer, production, team, m_withCast);

                    // Excludes the part that points back to its own production, and orders the
                    // rest by Sort. The query is deferred, so Any and foreach each evaluate it.
                    var childProductions = production.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);
                    // The ProductionParts element is written only when at least one real child
                    // part exists.
                    if (childProductions.Any())
                    {
                        writer.WriteStartElement("ProductionParts");
                        foreach (var part in childProductions)
                        {
                            writer.WriteStartElement("Production");
                            writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString(CultureInfo.InvariantCulture));
                            writer.WriteAttributeString("ProductionTitle", part.ChildProduction.Originaltitel);
                            writer.WriteAttributeString("Sort", part.Sort.ToString(CultureInfo.InvariantCulture));

                            // The team for a part is matched on the child production's id, not the
                            // parent's.
                            var partTeam = allCasts.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, part.ChildProductionId, season));

                            WriteProductionPart(writer, part.ChildProduction, partTeam, m_withCast);

                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    
                    // Assigns an activity to this production and season when its Snr matches and
                    // its Datum falls in the season period. An activity outside every exported
                    // season's period is not written.
                    WriteActivities(writer, activities.Where(n => n.Snr == production.SNr && season.Period.ContainsDate(n.Datum)), subactivities);

                    writer.WriteElementStringIfNotEmpty("ModifiedOn", production.LastModified.ToString("s"));

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the language, writer and seven text fields. When cast is on, it also writes two
        /// role lists: team roles (StdVst equal to NichtInVst) and default-cast roles (all others).
        /// For each list, the supplied cast entries are grouped by their role. The production's own
        /// published Dispo roles are then iterated and each one is looked up in the groups, so a
        /// role without entries is still written, just without persons.
        /// </summary>
        private static void WriteProductionPart(XmlWriter writer, ts_DataStueck production, IEnumerable<ts_DataBesetzungStdSoli> team, bool withCast)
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
            // The OrderBy does not shape the output, because the dictionary is only used for
            // lookups. Role order follows production.Roles.
            var teamCasts = team.Where(n => n.BesetzungStd.StdVst == DataClasses.Dispo.eInVst.NichtInVst)
                                .GroupBy(n => n.BesetzungStd)
                                .OrderBy(g => g.Key.Pos)
                                .ToDictionary(g => g.Key, g => g.ToList());

            var productionTeam =
                production.Roles.Where(
                    r => r.OwnerGroup.Modul == DataClasses.ts_Module.Dispo && r.StdVst == DataClasses.Dispo.eInVst.NichtInVst && r.Publish 
                         && r.Snr == production.SNr);

            foreach (var role in productionTeam)
            {
                List<ts_DataBesetzungStdSoli> casts;
                // When no entry exists for the role, casts stays null. WriteProductionTeam accepts
                // null and then writes the role without Cast children.
                teamCasts.TryGetValue(role, out casts);

                WriteProductionTeam(writer, role, casts);
            }

            writer.WriteEndElement();

            writer.WriteStartElement("DefaultCastList");
            // Same grouping as above, but for roles that are not team roles. These feed the
            // DefaultCastList.
            var basicCasts = team.Where(n => n.BesetzungStd.StdVst != DataClasses.Dispo.eInVst.NichtInVst)
                                 .GroupBy(n => n.BesetzungStd)
                                 .OrderBy(g => g.Key.Pos)
                                 .ToDictionary(g => g.Key, g => g.ToList());

            
            // Only roles of the Dispo module that are published, not team roles, and belonging to
            // this production number.
            var productionBasicCast =
                production.Roles.Where(
                    r => r.OwnerGroup.Modul == DataClasses.ts_Module.Dispo
                            && r.StdVst != DataClasses.Dispo.eInVst.NichtInVst 
                            && r.Publish 
                            && r.Snr == production.SNr);

            foreach (var role in productionBasicCast)
            {
                List<ts_DataBesetzungStdSoli> casts;
                // A missing key leaves casts null, which WriteBasicCastAll handles by writing an
                // empty Role.
                basicCasts.TryGetValue(role, out casts);

                WriteBasicCastAll(writer, role, casts);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Null entries in the sequence are skipped. The dictionary is passed through so each
        /// activity can find its sub-activities.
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

        /// <summary>
        /// Writes one activity: its attributes, stage, optional booking status, type, price group,
        /// subscriptions, press text, cast lists, casted scenes, production parts and
        /// sub-activities. Sub-activities are written through this same method with a null
        /// dictionary, so nesting stops after one level.
        /// </summary>
        private void WriteActivity([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity, [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            writer.WriteStartElement("Activity");

            writer.WriteAttributeString("ActivityId", activity.AuffNr.ToString());
            writer.WriteAttributeString("Start", activity.Start.ToString("s"));
            writer.WriteAttributeString("End", activity.End.ToString("s"));
            // The Status value is written as its enum name.
            writer.WriteAttributeString("PlanningStatus", activity.Status.ToString());

            if (activity.AuffDetails != null)
            {
                writer.WriteAttributeString("IsBookable", activity.AuffDetails.IsBookable.ToString().ToLower());
                writer.WriteAttributeString("IsPublished", activity.AuffDetails.IsPublished.ToString().ToLower());
                // The external id is written only when it is positive. Zero or a negative value
                // omits the attribute.
                if (activity.AuffDetails.ExterneSpielplanID > 0)
					writer.WriteAttributeString("ExActivityId", activity.AuffDetails.ExterneSpielplanID.ToString());  
            }
            else
            {
                // Without details, both flags default to "false", so the attributes are present on
                // every Activity element.
                writer.WriteAttributeString("IsBookable", false.ToString().ToLower());
                writer.WriteAttributeString("IsPublished", false.ToString().ToLower());                
            }

            writer.WriteStartElement("Stage");
            writer.WriteAttributeString("StageId", activity.ZrNr.ToString());
            writer.WriteAttributeString("StageName", activity.Buehne.Name);
            writer.WriteEndElement();

            // BookingStatus needs both the details and a resolved VKStatus. Otherwise the element
            // is omitted.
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
            // Becomes "true" only when the activity type's category is Performance.
            writer.WriteAttributeString("IsPerformance", (activity.AuffTyp.Category == ts_Category.Performance).ToString().ToLower());

            writer.WriteEndElement();
                                       
            WritePriceGroup(writer, activity.EffectivPriceCategory);

            WriteSubscriptions(writer, activity.Subscriptions);

            WritePresstext(writer, activity);

            // Stays empty when cast is off, so the cast lists below receive no rows.
            IEnumerable<ts_DataBesetzungData> casts = Enumerable.Empty<ts_DataBesetzungData>();

            // m_casts is null when cast was never loaded in this instance.
            if (m_withCast && m_casts != null)
            {
                // The lookup indexer returns an empty sequence for an unknown AuffNr. Rows without
                // BesetzungStd are dropped, so the later BesetzungStd.Snr comparisons do not
                // dereference null.
                casts = m_casts[activity.AuffNr].Where(n => n.BesetzungStd != null);
            }

            // Only rows whose role belongs to the activity's own production go into this CastList.
            // Rows for child productions are written by WriteProductionParts.
            WriteCastList(writer, 
                casts.Where(n => n.BesetzungStd.Snr == activity.Snr),
                m_withCast);

            WriteCastedScenesData(writer, activity.CastedScenes);

            // The unfiltered rows are passed on, so each child part can pick its own rows by
            // production id.
            WriteProductionParts(writer, casts, activity);

            WriteSubActivities(writer, activity, subactivities);
            
            if (activity.AuffDetails != null)
                writer.WriteElementStringIfNotEmpty("ChangeNote", activity.AuffDetails.PublicChangeNote);
            
            // The element names pair the argument true with the count for the season and false
            // with the count across all seasons.
            writer.WriteElementStringIfNotEmpty("NumberOfPerformance", activity.GetProductionNo(true));
            writer.WriteElementStringIfNotEmpty("NumberOfPerformanceAllSeasons", activity.GetProductionNo(false));
            writer.WriteElementStringIfNotEmpty("ModifiedOn", activity.LastModified.ToString("s"));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns without output when there is no dictionary, no entry for this activity, or a
        /// null list. Otherwise it writes the SubActivities element through the list overload.
        /// </summary>
        private void WriteSubActivities([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity, [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            if (subactivities == null)
                return;

            List<ts_DataAuff> subs;
            if (!subactivities.TryGetValue(activity, out subs))
                return;
            
            if (subs != null)
                WriteSubActivities(writer, subs);
        }

        /// <summary>
        /// Writes one Production element per child part of the activity's production, ordered by
        /// Sort, each with the cast rows of that child. When cast is off, the Production elements
        /// are still written but WriteCastList adds nothing.
        /// </summary>
        private void WriteProductionParts(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, ts_DataAuff activity)
        {
            var childProductions = activity.Stueck.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);
            if (childProductions.Any())
            {
                writer.WriteStartElement("ProductionParts");
                foreach (var part in childProductions)
                {
                    writer.WriteStartElement("Production");
                    writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Title", part.ChildProduction.Originaltitel);

                    WriteCastList(writer, casts.Where(n => n.BesetzungStd.Snr == part.ChildProductionId), m_withCast);

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the title and texts from the activity's press text. When the press text is
        /// missing or marked NotInPress, only the special case in the existing comment applies.
        /// </summary>
        private static void WritePresstext([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity)
        {
            if (activity.Pressetext == null || activity.Pressetext.NotInPress)
            {
                // bei einem leeren Pressetext steht im Activity.Bemerkung der Titel
                if (activity.Stueck.Type == ProductionType.PressConfText)
                    writer.WriteElementStringIfNotEmpty("Title", activity.Bemerkung);
                
                return;
            }

            var pressetext = activity.Pressetext;

            // Reads the same object as the local pressetext.
            writer.WriteElementStringIfNotEmpty("Title", activity.Pressetext.Originaltitel);

            writer.WriteElementStringIfNotEmpty("Writer", pressetext.Komponist);

            writer.WriteElementStringIfNotEmpty("Text1", pressetext.L10);
            writer.WriteElementStringIfNotEmpty("Text2", pressetext.L20);
            writer.WriteElementStringIfNotEmpty("Text3", pressetext.L30);
            writer.WriteElementStringIfNotEmpty("Text4", pressetext.L40);
            writer.WriteElementStringIfNotEmpty("Text5", pressetext.L50);
            writer.WriteElementStringIfNotEmpty("Text6", pressetext.L60);
            writer.WriteElementStringIfNotEmpty("Text7", pressetext.L70);         
        }
        
        /// <summary>
        /// Writes nothing for an empty list, so the Subscriptions element only appears when there
        /// is at least one subscription.
        /// </summary>
        private static void WriteSubscriptions([NotNull] XmlWriter writer, [NotNull] IList<ts_DataAbo_Auff> activitySubscriptions)
        {
            if (!activitySubscriptions.Any())
            {
                return;
            }

            writer.WriteStartElement("Subscriptions");

            foreach (var abo in activitySubscriptions)
            {
                writer.WriteStartElement("Subscription");

                writer.WriteAttributeString("SubscriptionId", abo.zuAboNr.ToString());
                writer.WriteAttributeString("Name", abo.Subscription.LongName);

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// A null price category writes nothing. Otherwise its number, short name and name become
        /// the Id, Code and Range attributes.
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

        /// <summary>
        /// Passes a null dictionary to WriteActivity, so sub-activities never write sub-activities
        /// of their own.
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

        /// <summary>
        /// Keeps only scenes that have a Scene or a scheduled basic cast. The list is materialized
        /// so it is filtered once and counted without re-running the query.
        /// </summary>
        private void WriteCastedScenesData(XmlWriter writer, IEnumerable<ts_DataActivityScene> castedScenes)
        {
            var filledScenesCasts = castedScenes.Where(c => c.Scene != null || c.ScheduledBasicCast.HasValue).ToList();
            if (filledScenesCasts.Count == 0) return;
            writer.WriteStartElement("CastedScenes");
            foreach (var cast in filledScenesCasts)
            {
                WriteCastedSceneData(writer, cast);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each attribute pair is optional. An element can carry the scene attributes, the
        /// scheduled cast attributes, or both.
        /// </summary>
        private void WriteCastedSceneData(XmlWriter writer, ts_DataActivityScene castedScene)
        {
            writer.WriteStartElement("CastedScene");
            if (castedScene.Scene != null)
            {
                writer.WriteAttributeString("SceneId", castedScene.Scene.SceneId.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("SceneName", castedScene.Scene.Name);
            }
            if (castedScene.ScheduledBasicCast != null)
            {
                // The id comes from GetVal on the value, and the name attribute from the value's
                // ToString.
                writer.WriteAttributeString("ScheduledBasicCastId", castedScene.ScheduledBasicCast.Value.GetVal().ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("ScheduledBasicCast", castedScene.ScheduledBasicCast.Value.ToString());

            }
            writer.WriteEndElement();
            
        }

        /// <summary>
        /// Writes nothing when cast is off. Otherwise it always writes a CastList element, even an
        /// empty one. Only published non-team roles are included, ordered by role Pos and then
        /// BesSort.
        /// </summary>
        private static void WriteCastList(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, bool withCast)
        {
            if (!withCast)
                return;
            
            writer.WriteStartElement("CastList");

            var rolle =
                casts.Where(n => (n.BesetzungStd.StdVst != DataClasses.Dispo.eInVst.NichtInVst && n.BesetzungStd.Publish))
                    .OrderBy(n => n.BesetzungStd.Pos)
                    .ThenBy(n => n.BesSort);

            foreach (var cast in rolle)
                WriteCast(writer, cast);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Skips the row entirely when its role, its person or its RolleLtgD is missing. Role
        /// attributes map Pos to Sort, Plakat to GroupSort and Leporello to AlternateGroupSort.
        /// </summary>
        private static void WriteCast(XmlWriter writer, ts_DataBesetzungData cast)
        {
            if (cast.BesetzungStd == null || cast.Person == null || cast.BesetzungStd.RolleLtgD == null)
                return;

            writer.WriteStartElement("Role");

            writer.WriteAttributeString("Sort", cast.BesetzungStd.Pos.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("GroupSort", cast.BesetzungStd.Plakat.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("AlternateGroupSort", cast.BesetzungStd.Leporello.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("RoleId", cast.BesetzungStd.Rolleid.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("RoleName", cast.BesetzungStd.RoleExport);
            writer.WriteAttributeString("IsStarRole", cast.BesetzungStd.IsStarRole.ToString().ToLower());
            writer.WriteAttributeString("CategoryId", cast.BesetzungStd.RolleLtgID.ToString(CultureInfo.InvariantCulture));
            
            if (cast.BesetzungStd.RoleCategory != null)
                writer.WriteAttributeString("RoleCategory", cast.BesetzungStd.RoleCategory.Name);
            
            // BesSort becomes the Position of the nested Cast element.
            WriteCast(writer, cast.Person, cast.BesSort);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a team role with the same attributes as WriteCast. For persons, it keeps entries
        /// whose Person1 is set and not locked, ordered by BesSort, and writes one Cast per entry.
        /// </summary>
        private static void WriteProductionTeam(XmlWriter writer, ts_DataBesetzungStd role, [CanBeNull] IEnumerable<ts_DataBesetzungStdSoli> castEntries)
        {
            writer.WriteStartElement("Role");

            writer.WriteAttributeString("Sort", role.Pos.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("GroupSort", role.Plakat.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("AlternateGroupSort", role.Leporello.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("RoleId", role.Rolleid.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("RoleName", role.RoleExport);
            writer.WriteAttributeString("IsStarRole", role.IsStarRole.ToString().ToLower());
            writer.WriteAttributeString("CategoryId", role.RolleLtgID.ToString(CultureInfo.InvariantCulture));

            if (role.RoleCategory != null)
                writer.WriteAttributeString("RoleCategory", role.RoleCategory.Name);

            if (castEntries != null)
            {
                foreach (
                    var cast in
                        castEntries.Where(
                            n => !n.IsPerson1Locked && n.Person1 != null)
                                   .OrderBy(c => c.BesSort))
                {
                    WriteCast(writer, cast.Person1, cast.BesSort);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// One DefaultCast element per unlocked person of a basic cast entry.
        /// </summary>
        private static void WriteBasicCast(XmlWriter writer, BasicCastSoloistExportData exportData)
        {
            writer.WriteStartElement("DefaultCast");

            writer.WriteAttributeString("Position", exportData.Position.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("AlternateNo", exportData.AlternateNo.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("UnderstudyRank", exportData.UnderstudyRank.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("PersonId", exportData.Person.PersNr.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("PersonName", exportData.Person.Nachname);
            writer.WriteAttributeString("PersonFirstname", exportData.Person.Vorname);
            writer.WriteAttributeString("PersonSearchname", exportData.Person.Suchname);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Throws through Requires.NotNull when person is null. The callers shown filter out null
        /// persons before calling.
        /// </summary>
        private static void WriteCast(XmlWriter writer, [NotNull] DataClasses.Personal.ts_DataPersonal person, int index)
        {
            Requires.NotNull(person, "person");
            
            writer.WriteStartElement("Cast");
            
            writer.WriteAttributeString("Position", index.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("PersonId", person.PersNr.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("PersonName", person.Nachname);
            writer.WriteAttributeString("PersonFirstname", person.Vorname);
            writer.WriteAttributeString("PersonSearchname", person.Suchname);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Expands one basic cast entry into one record per unlocked person. Item1 becomes
        /// AlternateNo and Item2 the person, while BesSort and UnderstudyPosition are copied into
        /// every record of the entry.
        /// </summary>
        private static IEnumerable<BasicCastSoloistExportData> GetBasicCastSoloistExportData(ts_DataBesetzungStdSoli soliData)
        {
            return
                soliData.GetUnLockedPersons()
                        .Select(
                            person =>
                            new BasicCastSoloistExportData
                                {
                                    Person = person.Item2,
                                    AlternateNo = person.Item1,
                                    Position = soliData.BesSort,
                                    UnderstudyRank = soliData.UnderstudyPosition
                                });
        }

        private static void WriteBasicCastAll(XmlWriter writer, ts_DataBesetzungStd role, [CanBeNull] IEnumerable<ts_DataBesetzungStdSoli> basicCastEntries)
        {
            writer.WriteStartElement("Role");

            writer.WriteAttributeString("Sort", role.Pos.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("GroupSort", role.Plakat.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("AlternateGroupSort", role.Leporello.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("RoleId", role.Rolleid.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("RoleName", role.RoleExport);
            writer.WriteAttributeString("IsStarRole", role.IsStarRole.ToString().ToLower());
            writer.WriteAttributeString("CategoryId", role.RolleLtgID.ToString(CultureInfo.InvariantCulture));

            if (role.RoleCategory != null)
                writer.WriteAttributeString("RoleCategory", role.RoleCategory.Name);

            if (basicCastEntries != null)
            {
                // Flattens the per-entry records. For example, two entries with two and one
                // unlocked persons give three DefaultCast elements in entry order.
                var exportDatas = basicCastEntries.SelectMany(GetBasicCastSoloistExportData);

                foreach (var exportData in exportDatas)
                    WriteBasicCast(writer, exportData);
            }

            writer.WriteEndElement();
        }

        [NotNull]
        private static ActivityFilter GetActivityFilter(Zeitraum period)
        {
            // Returns a new filter for the given period. DoExport later mutates this same object
            // to fetch sub-activities.
            return new ActivityFilter(period)
                       {
                           BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.All,
                           WithCanceled = true, 
                           WithLocked = false
                       };
        }

        private static ts_DataAuff_C GetActivityData([NotNull] DataClasses.Dispo.ActivityFilter filter)
        {
            // This overwrites the caller's filter flag, which is why DoExport sets it back to true
            // afterwards.
            filter.WithSubActivities = false;

            var activities = new ts_DataAuff_C(DataClasses.Global.ts_evt.aktConnection, filter);

            // Related data is loaded up front so that WriteActivity can read subscriptions,
            // details, press texts and productions from the loaded activities.
            activities.LoadAbo();
            activities.LoadAuffDetails();
            activities.LoadPressetext();
            activities.LoadStuecke(true);

            return activities;
        }

        /// <summary>
        /// Creates the target directory first, then returns a writer that indents with four spaces.
        /// The caller owns the writer and must dispose it.
        /// </summary>
        private static XmlWriter GetNewWriter(string fileName)
        {
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));
            return XmlWriter.Create(fileName, new XmlWriterSettings {Indent = true, IndentChars = "    "});
        }

        public override ITS_ExportTyp[] SupportedExportFormats
        {
            // A new format instance is created on every read of this property.
            get { return new ITS_ExportTyp[] { new JalbenoExportFileFormat() }; }

        }

        /// <summary>
        /// Holds one person of a basic cast entry together with the entry's position, the alternate
        /// number and the understudy rank.
        /// </summary>
        private struct BasicCastSoloistExportData
        {
            public DataClasses.Personal.ts_DataPersonal Person { get; set; }

            public int Position { get; set; }

            public int AlternateNo { get; set; }

            public int UnderstudyRank { get; set; }
        }

        /// <summary>
        /// Describes the produced file type: the "xml" extension, a filter text from resources, a
        /// fixed ID and a description. Assigning the progress bar has no effect.
        /// </summary>
        private class JalbenoExportFileFormat : ITS_ExportTyp
        {
            public List<string> WriteExportFile(System.Data.DataSet ds, string exportpath)
            {
                return null;
            }

            public string FileExtention
            {
                get { return "xml"; }

            }

            public string FileFilter
            {
                get { return Properties.Resources.JalbenoExportFileFormat_FileFilter; }

            }

            public System.Windows.Forms.ProgressBar setProzessBar
            {
                set { }

            }

            public int ID
            {
                get { return 0x01; }

            }

            public string Description
            {
                get { return "Jalbeno XML Format"; }
            }
        }
    }
}
