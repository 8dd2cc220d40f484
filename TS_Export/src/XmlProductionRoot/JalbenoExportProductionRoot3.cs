/*
 * Writes a plan export as one indented XML file. DoExport builds the file path, writes a header
 * and the export settings, and loads the activities for the export period. It then loads their
 * sub-activities grouped by parent and, when a cast period is set, the published casts keyed by
 * AuffNr. WriteProductions nests Seasons, Season, Productions and Production, and each production
 * gets its texts, optional team and default cast lists, its parts and its matching activities.
 * WriteActivity writes each activity's stage, booking status, type, price group, subscriptions,
 * press text, casts, casted scenes and one level of sub-activities. The cast flag and cast lookup
 * are fields set by DoExport, so the writing methods depend on DoExport running first on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.Forms;
using Jalbeno.Export.FlexExport;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using System.Xml;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Export.XmlProductionRoot
{
    [ExportPage(typeof(ctrlGeneralSettings), 0)]
    [ExportPage(typeof(ctrlFtpSettings), 10)]
    public class JalbenoExportProductionRoot3 : ActivityExportBase
    {
        /// <summary>
        /// This class defines the ITS_ExportTyp.
        /// </summary>
        private class JalbenoExportFileFormat : ITS_ExportTyp
        {
            /// <summary>
            /// Writes nothing; the export is done by the provider itself.
            /// </summary>
            /// <param name="ds">The dataset.</param>
            /// <param name="exportpath">The export path.</param>
            ///
            /// <returns>Always null.</returns>
            public List<string> WriteExportFile(DataSet ds, string exportpath)
            {
                // DoExport creates the file itself and reports its path in its own ExportResult,
                // so this format has no file list to return.
                return null;
            }

            /// <summary>
            /// Gets the fileextention.
            /// </summary>
            ///
            /// <value>The fileextention.</value>
            public string FileExtention
            {
                get { return "xml"; }
            }

            /// <summary>
            /// Gets the filefilter.
            /// </summary>
            ///
            /// <value>The filefilter.</value>
            public string FileFilter
            {
                get { return Properties.Resources.JalbenoExportFileFormat_FileFilter; }
            }

            /// <summary>
            /// Sets the prozess bar.
            /// </summary>
            ///
            /// <value>The set prozess bar.</value>
            public System.Windows.Forms.ProgressBar setProzessBar
            {
                // The assigned bar is discarded; this export reports progress through the
                // ReportProgress calls in WriteProductions.
                set { }
            }

            /// <summary>
            /// Gets the id.
            /// </summary>
            ///
            /// <value>The id.</value>
            public int ID 
            {
                get { return 1; }
            }

            /// <summary>
            /// Gets the description.
            /// </summary>
            ///
            /// <value>The description.</value>
            public string Description
            {
                get { return "Jalbeno XML Format"; }
            }
        }

        /// <summary>
        /// Published cast entries grouped by AuffNr. Only DoExport fills this, and only when
        /// m_withCast is true; otherwise it stays null. WriteActivity checks both before indexing,
        /// and a key with no entries yields an empty sequence.
        /// </summary>
        private ILookup<int, ts_DataBesetzungData> m_casts;
        /// <summary>
        /// Recomputed at the start of each DoExport. It gates the cast loading and the CastList,
        /// ProductionTeamCastList and DefaultCastList elements, and it is echoed as the WithCast
        /// setting.
        /// </summary>
        private bool m_withCast;

        [LocalizationRequired(false)]
        public override string Name
        {
            get { return "Jalbeno XML"; }
        }

        public override string Version
        {
            get { return "3.0"; }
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
            // The file is named after the settings' Bezeichnung inside the resolved export path.
            // XmlWriter.Create overwrites an existing file of that name.
            string filePath = Path.Combine(settings.GetResolvedExportPath(), settings.Bezeichnung + ".xml");
            // Disposing the writer flushes and closes the file even when an exception is thrown,
            // and the path is returned only after the block has finished.
            using (XmlWriter writer = GetNewWriter(filePath))
            {
                // A cast period counts as set only if it is not empty and does not have both start
                // year 1900 and end year 3000. For example, start year 1900 with end year 3000
                // gives false, while any other start year with end year 3000 gives true.
                m_withCast = !settings.CastExportPeriod.IsEmpty && (settings.CastExportPeriod.Start.Year != 1900
                             || settings.CastExportPeriod.End.Year != 3000);

                writer.WriteComment("Export by Jalbeno, Provider " + FullName + "." + Revision);
                writer.WriteStartElement("Jalbeno");
                writer.WriteAttributeString("Format", Name);
                writer.WriteAttributeString("Version", Version);
                // The "s" format gives a sortable local timestamp without an offset, such as
                // yyyy-MM-ddTHH:mm:ss.
                writer.WriteAttributeString("CreatedOn", DateTime.Now.ToString("s"));
                writer.WriteAttributeString("CreatedBy", ts_evt.Security.User.FullUserName);
                WriteSettings(writer, settings, m_withCast);

                // The same filter object is reused. GetActivityData switches sub-activities off
                // before loading the top-level activities, and only afterwards is the filter
                // switched to sub-activities whose parents are in data. Reordering these steps
                // would mix the two sets.
                ActivityFilter filter = GetActivityFilter(settings.ExportPeriod);
                ts_DataAuff_C data = GetActivityData(filter);
                filter.WithSubActivities = true;
                filter.ParentActivities = data;
                IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities = GetSubActivities(filter);

                if (m_withCast)
                {
                    // Casts for every loaded activity are fetched in one query, restricted to
                    // published entries for the export module.
                    ts_DataBesetzungData_C casts = new ts_DataBesetzungData_C(ts_evt.aktConnection,
                                                                              new CastFilter(data)
                                                                              {
                                                                                  OnlyPublished = true,
                                                                                  Modul = ts_Module.Export
                                                                              });
                    // Roles and persons are loaded in bulk on the whole collection before it is
                    // grouped into the lookup.
                    casts.LoadRoles();
                    casts.LoadPersons();
                    m_casts = casts.ToLookup(n => n.AuffNr);
                }

                // The productions of the loaded activities drive the outer loop, and the
                // activities themselves are matched to them later by production number and season.
                WriteProductions(writer, data.LoadStuecke(true), data, subactivities, settings);

                // Closes the Jalbeno root element. Everything above writes inside it.
                writer.WriteEndElement(); //Jalbeno
            }

            return new ExportResult { ExportedFiles = new[] { filePath } };
        }

        private IDictionary<ts_DataAuff, List<ts_DataAuff>> GetSubActivities(ActivityFilter filter)
        {
            // The filter passed in by DoExport already selects the sub-activities of the loaded
            // parents.
            ts_DataAuff_C subactivities = new ts_DataAuff_C(ts_evt.aktConnection, filter);

            // The keys are the parent activity objects. WriteSubActivities later finds a parent's
            // children with the dictionary's default equality for ts_DataAuff.
            return subactivities.GroupBy(a => a.ParentActivity)
                .ToDictionary(a => a.Key, a => a.ToList());
        }

        private static void WriteSettings([NotNull] XmlWriter writer, [NotNull] ts_DataPlanExport settings, bool withCast)
        {
            writer.WriteStartElement("Exportsettings");
            // Both dates use the yyyy-MM-dd form, independent of the current culture.
            writer.WriteElementString("Start-Date", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
            writer.WriteElementString("End-Date", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));
            // bool.ToString gives "True" or "False", and lowering it gives the XML-style "true" or
            // "false".
            writer.WriteElementString("WithCast", withCast.ToString(CultureInfo.InvariantCulture).ToLower());
        }

        private void WriteProductions(XmlWriter writer,  ts_DataStueck_C productions,
                                      IEnumerable<ts_DataAuff> activities, 
                                      IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities, ts_DataPlanExport settings)
        {
            // The counter advances once for each production written within a season, after the
            // initial report of 0 out of the production count.
            int count = productions.Count;
            int i = 0;
            ReportProgress(i, count);

            // Stays empty without a cast period, so every later team query yields nothing.
            IEnumerable<ts_DataBesetzungStdSoli> teams = Enumerable.Empty<ts_DataBesetzungStdSoli>();

            if (m_withCast)
            {
                // Basic casts are loaded once for all seasons overlapping the export period. They
                // are restricted to published entries and to the distinct child productions of
                // every production's parts.
                ts_DataBesetzungStdSoli_C team_C = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection,
                                                                                 new BasicCastFilter
                                                                                 {
                                                                                     Seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod),
                                                                                     OnlyPublished = true,
                                                                                     Productions = productions
                                                                                         .SelectMany(p => p.ProductionParts.Select(pp => pp.ChildProduction))
                                                                                         .Distinct()
                                                                                 });
                // Keeps entries whose Publish flag is set and that have at least one person
                // passing the EqualsNone test on PersNr against 0 and ts_evt.PersNrNULL. The query
                // is deferred, so it runs again each time a season filter below enumerates it.
                teams = team_C.Where(aa => aa.Publish && aa.Persons.Any(p => p.PersNr.EqualsNone(0, ts_evt.PersNrNULL)));
            }

            writer.WriteStartElement("Seasons");

            // Seasons overlapping the export period are fetched again here. A production that
            // belongs to several of them is written once under each Season.
            foreach (ts_DataSpielzeit season in ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod))
            {
                IEnumerable<ts_DataBesetzungStdSoli> teamSeason;
                IOrderedEnumerable<ts_DataStueckeTeil> orderedParts;
                IEnumerable<ts_DataBesetzungStdSoli> teamsSeason;

                writer.WriteStartElement("Season"); //Season

                writer.WriteAttributeString("SeasonName", season.Name);

                writer.WriteStartElement("Productions"); //Productions

                foreach (ts_DataStueck production in productions.Where(n => n.Seasons.Contains(season)))
                {
                    // The counter is incremented before reporting, so the first production reports
                    // 1.
                    ReportProgress(++i, count);

                    // This is a deferred query, and it is enumerated inside WriteProductionPart
                    // during this same iteration, so it always sees the current production and
                    // season.
                    teamSeason = teams.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, production.SNr, season));

                    writer.WriteStartElement("Production"); //Production

                    writer.WriteAttributeString("ProductionId", production.SNr.ToString());
                    writer.WriteAttributeString("Title", production.Originaltitel);
                    
                    writer.WriteStartElement("Genre"); //Genre
                    // Genre is read without a null check, so every exported production needs one.
                    writer.WriteAttributeString("GenreId", production.Genre.TypID.ToString());
                    writer.WriteAttributeString("GenreName", production.Genre.Name);
                    writer.WriteEndElement(); //Genre
                    
                    // The production's own texts and cast lists are written before its parts.
                    WriteProductionPart(writer, production, teamSeason, m_withCast);

                    // Parts that point back to their own parent production are excluded, and the
                    // rest are ordered by Sort.
                    orderedParts = production.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);

                    if (orderedParts.Any())
                    {
                        writer.WriteStartElement("ProductionParts"); //ProductionParts

                        foreach (ts_DataStueckeTeil part in orderedParts)
                        {
                            writer.WriteStartElement("Production"); //Production

                            writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                            writer.WriteAttributeString("ProductionTitle", part.ChildProduction.Originaltitel);
                            writer.WriteAttributeString("Sort", part.Sort.ToString());

                            // Each part gets the basic casts of its child production in the
                            // current season, not those of the outer production.
                            teamsSeason = teams.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, part.ChildProductionId, season));

                            WriteProductionPart(writer, part.ChildProduction, teamsSeason, m_withCast);

                            writer.WriteEndElement(); //Production
                        }

                        writer.WriteEndElement(); //ProductionParts
                    }

                    // An activity is written under a production when its Snr matches and its date
                    // lies in the season's period. With overlapping seasons, the same activity can
                    // appear under more than one Season.
                    WriteActivities(writer, activities.Where(n => n.Snr == production.SNr && season.Period.ContainsDate(n.Datum, false)), subactivities);

                    // Written after the activities, so it is the last child of each Production
                    // element.
                    writer.WriteElementStringIfNotEmpty("ModifiedOn", production.LastModified.ToString("s"));

                    writer.WriteEndElement(); //Production
                }
                writer.WriteEndElement(); //Productions

                writer.WriteEndElement(); //Season
            }
            writer.WriteEndElement(); //Seasons
        }

        private static void WriteProductionPart(XmlWriter writer, ts_DataStueck production, IEnumerable<ts_DataBesetzungStdSoli> team, bool withCast)
        {
            //Texts
            writer.WriteElementStringIfNotEmpty("Language", production.Language);
            // Komponist is exported under the element name Writer; the same mapping is used for
            // press texts.
            writer.WriteElementStringIfNotEmpty("Writer", production.Komponist);
            // L10 through L70 map in order to Text1 through Text7, and empty values are skipped by
            // the IfNotEmpty helper.
            writer.WriteElementStringIfNotEmpty("Text1", production.L10);
            writer.WriteElementStringIfNotEmpty("Text2", production.L20);
            writer.WriteElementStringIfNotEmpty("Text3", production.L30);
            writer.WriteElementStringIfNotEmpty("Text4", production.L40);
            writer.WriteElementStringIfNotEmpty("Text5", production.L50);
            writer.WriteElementStringIfNotEmpty("Text6", production.L60);
            writer.WriteElementStringIfNotEmpty("Text7", production.L70);

            //CastList
            if (withCast)
            {
                // When cast is on, both list elements are always written, even if empty. Entries
                // with StdVst equal to Production go to the team list, and all others go to the
                // default list, each ordered by Pos.
                writer.WriteStartElement("ProductionTeamCastList");

                foreach (ts_DataBesetzungStdSoli data in team.Where(n => n.BesetzungStd.StdVst == eInVst.Production).OrderBy(n => n.Pos))
                {
                    WriteProductionTeam(writer, data);
                }

                writer.WriteEndElement(); //ProductionTeamCastList

                writer.WriteStartElement("DefaultCastList"); //DefaultCastList

                foreach (ts_DataBesetzungStdSoli data in team.Where(n => n.BesetzungStd.StdVst != eInVst.Production).OrderBy(n => n.Pos))
                {
                    WriteBasicCastAll(writer, data);
                }
                writer.WriteEndElement(); //DefaultCastList
            }
        }

        private void WriteActivities([NotNull] XmlWriter writer, [NotNull] IEnumerable<ts_DataAuff> activities, [CanBeNull] IDictionary<ts_DataAuff,List<ts_DataAuff>> subactivities)
        {
            writer.WriteStartElement("Activities"); //Activities

            // Null entries are skipped, and an empty Activities element is still written when
            // nothing matches.
            foreach (ts_DataAuff activity in activities.Where(activity => activity != null))
            {
                WriteActivity(writer, activity, subactivities);
            }

            writer.WriteEndElement(); //Activities
        }

        private void WriteActivity([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity, [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            writer.WriteStartElement("Activity"); //Activity

            // All identifiers are written with the current culture's ToString, while dates use the
            // sortable "s" format.
            writer.WriteAttributeString("ActivityId", activity.AuffNr.ToString());
            writer.WriteAttributeString("Start", activity.Start.ToString("s"));
            writer.WriteAttributeString("End", activity.End.ToString("s"));
            writer.WriteAttributeString("PlanningStatus", activity.Status.ToString());
            // Without details, IsBookable and IsPublished are still written as "false", so both
            // attributes are present on every Activity.
            if (activity.AuffDetails != null)
            {
                writer.WriteAttributeString("IsBookable", activity.AuffDetails.IsBookable.ToString().ToLower());
                writer.WriteAttributeString("IsPublished", activity.AuffDetails.IsPublished.ToString().ToLower());

                // A missing external ID becomes 0 through GetValueOrDefault, so ExActivityId is
                // written only for positive values.
                if (activity.AuffDetails.ExterneSpielplanID.GetValueOrDefault() > 0)
                {
                    writer.WriteAttributeString("ExActivityId", activity.AuffDetails.ExterneSpielplanID.ToString());
                }
            } else
            {
                writer.WriteAttributeString("IsBookable", false.ToString().ToLower());
                writer.WriteAttributeString("IsPublished", false.ToString().ToLower());
            }

            writer.WriteStartElement("Stage"); //Stage

            writer.WriteAttributeString("StageId", activity.ZrNr.ToString());
            // The stage name is read without a null check, so each activity needs a loaded Buehne.
            writer.WriteAttributeString("StageName", activity.Buehne.Name);

            writer.WriteEndElement(); //Stage

            // BookingStatus is written only when the details and their VKStatus are both present.
            if (activity.AuffDetails != null && activity.AuffDetails.VKStatus != null)
            {
                writer.WriteStartElement("BookingStatus"); //Bookingsstatus

                writer.WriteAttributeString("BookingStatusId", activity.AuffDetails.VKStatusID.ToString());
                writer.WriteAttributeString("BookingStatusName", activity.AuffDetails.VKStatus.VKStatusBez);

                writer.WriteEndElement(); //Bookingsstatus
            }

            writer.WriteStartElement("ActivityType"); //ActivityType

            writer.WriteAttributeString("ActivityTypeId", activity.AuffTNr.ToString());
            writer.WriteAttributeString("Name", activity.AuffTyp.Name);
            writer.WriteAttributeString("PublishName", activity.AuffTyp.PrintName);
            // The value is true only when the type's category is Performance, and it is lowered to
            // "true" or "false".
            writer.WriteAttributeString("IsPerformance", (activity.AuffTyp.Category == ts_Category.Performance).ToString().ToLower());

            writer.WriteEndElement(); //ActivityType

            // These calls fix the order of the child elements after ActivityType: price group,
            // subscriptions, press text, cast list, casted scenes, production parts,
            // sub-activities, then the trailing elements.
            WritePriceGroup(writer, activity.EffectivPriceCategory);
            WriteSubscriptions(writer, activity.Subscriptions);
            WritePresstext(writer, activity);

            // Starts empty so the cast writers below get a sequence even when casts were not
            // loaded.
            IEnumerable<ts_DataBesetzungData> casts = Enumerable.Empty<ts_DataBesetzungData>();

            if (m_withCast && m_casts != null)
            {
                casts = m_casts[activity.AuffNr];
            }

            // Only cast entries of the activity's own production go into its CastList. Entries for
            // child productions are written per part by WriteProductionParts.
            WriteCastList(writer, casts.Where(n => n.BesetzungStd.Snr == activity.Snr), m_withCast);
            WriteCastedScenesData(writer, activity.CastedScenes);

            // The full cast set is passed on, and WriteProductionParts filters it by each child
            // production's id.
            WriteProductionParts(writer, casts, activity);
            
            // For an activity written as a sub-activity, subactivities is null, so nesting stops
            // after one level.
            WriteSubActivities(writer, activity, subactivities);

            if (activity.AuffDetails != null)
            {
                writer.WriteElementStringIfNotEmpty("ChangeNote", activity.AuffDetails.PublicChangeNote);
            }

            // GetProductionNo is called with true for NumberOfPerformance and with false for
            // NumberOfPerformanceAllSeasons.
            writer.WriteElementStringIfNotEmpty("NumberOfPerformance", activity.GetProductionNo(true));
            writer.WriteElementStringIfNotEmpty("NumberOfPerformanceAllSeasons", activity.GetProductionNo(false));

            writer.WriteElementStringIfNotEmpty("ModifiedOn", activity.LastModified.ToString("s"));

            writer.WriteEndElement(); //Activity
        }

        /// <summary>
        /// Writes subactivities of an activity.
        /// </summary>
        ///
        /// <param name="writer">The writer.</param>
        /// <param name="activity">The Activity.</param>
        /// <param name="subactivities">A dictionary containing all parentactivities as key and all related
        ///                             subactivities.</param>
        private void WriteSubActivities([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity, [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            // Null arrives here when the activity is itself being written as a sub-activity.
            if (subactivities == null)
            {
                return;
            }

            List<ts_DataAuff> childActivities;
            // Activities without children produce no SubActivities element at all.
            if (!subactivities.TryGetValue(activity, out childActivities))
            {
                return;
            }
            
            if (childActivities != null)
            {
                WriteSubActivities(writer, childActivities);
            }
        }

        /// <summary>
        /// Writes the production parts.
        /// </summary>
        ///
        /// <param name="writer">The writer.</param>
        /// <param name="casts">The casts.</param>
        /// <param name="activity">The activity.</param>
        private void WriteProductionParts(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, ts_DataAuff activity)
        {
            // Uses the activity's own production, which GetActivityData loaded. Self-referencing
            // parts are excluded just as in WriteProductions.
            IOrderedEnumerable<ts_DataStueckeTeil> parts = activity.Stueck.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);

            if (parts.Any())
            {
                writer.WriteStartElement("ProductionParts"); //ProductionParts

                foreach (ts_DataStueckeTeil part in parts)
                {
                    writer.WriteStartElement("Production"); //Production

                    writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                    writer.WriteAttributeString("Title", part.ChildProduction.Originaltitel);

                    // With m_withCast false, WriteCastList writes nothing, but the ProductionParts
                    // and Production elements with ids and titles are still written.
                    WriteCastList(writer, casts.Where(n => n.BesetzungStd.Snr == part.ChildProductionId), m_withCast);

                    writer.WriteEndElement(); //Production
                }

                writer.WriteEndElement(); //ProductionParts
            }
        }

        private static void WritePresstext([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity)
        {
            // With no press text, or one marked NotInPress, only productions of type Other get a
            // Title, taken from the activity's Bemerkung. All other activities get no press
            // elements.
            if (activity.Pressetext == null || activity.Pressetext.NotInPress)
            {
                if (activity.Stueck.Type == ProductionType.Other)
                {
                    writer.WriteElementStringIfNotEmpty("Title", activity.Bemerkung);
                }

                return;
            }

            ts_DataPressetext presstext = activity.Pressetext;
            // activity.Pressetext is the same object as presstext here.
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

        private static void WriteSubscriptions([NotNull] XmlWriter writer, [NotNull] IList<ts_DataAbo_Auff> activitySubscriptions)
        {
            // An empty list writes no Subscriptions element at all.
            if (!activitySubscriptions.Any())
            {
                return;
            }

            writer.WriteStartElement("Subscriptions"); //Subscriptions

            foreach (ts_DataAbo_Auff subscription in activitySubscriptions)
            {
                writer.WriteStartElement("Subscription");

                // The id comes from zuAboNr, and the name comes from the linked Subscription's
                // LongName.
                writer.WriteAttributeString("SubscriptionId", subscription.zuAboNr.ToString());
                writer.WriteAttributeString("Name", subscription.Subscription.LongName);

                writer.WriteEndElement();
            }

            writer.WriteEndElement(); //Subscriptions
        }

        private static void WritePriceGroup([NotNull] XmlWriter writer, [CanBeNull] ts_DataPreise pricegroup)
        {
            // Activities without an effective price category get no PriceGroup element.
            if (pricegroup == null)
            {
                return;
            }

            writer.WriteStartElement("PriceGroup"); //PriceGroup

            writer.WriteAttributeString("PriceGroupId", pricegroup.PreisNr.ToString());
            // ShortName is exported as Code and Name as Range.
            writer.WriteAttributeString("Code", pricegroup.ShortName);
            writer.WriteAttributeString("Range", pricegroup.Name);

            writer.WriteEndElement(); //PriceGroup
        }

        private void WriteSubActivities([NotNull] XmlWriter writer, [NotNull] IEnumerable<ts_DataAuff> activities)
        {
            writer.WriteStartElement("SubActivities"); //SubActivities

            foreach (ts_DataAuff activity in activities.Where(activity => activity != null))
            {
                // Passing null for the dictionary stops WriteActivity from descending into further
                // sub-activities.
                WriteActivity(writer, activity, null);
            }

            writer.WriteEndElement(); //SubActivities
        }

        /// <summary>
        /// Writes all casted scenes data.
        /// </summary>
        ///
        /// <param name="writer">The writer.</param>
        /// <param name="castedScenes">Information describing the castedsceneses.</param>
        private void WriteCastedScenesData(XmlWriter writer, IEnumerable<ts_DataActivityScene> castedScenes)
        {
            // Only entries with a Scene or a scheduled basic cast are kept. If none remain, no
            // CastedScenes element is written.
            List<ts_DataActivityScene> casts = castedScenes.Where(c => c.Scene != null || c.ScheduledBasicCast.HasValue).ToList();
            if (casts.Count == 0)
            {
                return;
            }

            writer.WriteStartElement("CastedScenes");

            foreach (ts_DataActivityScene cast in casts)
            {
                WriteCastedSceneData(writer, cast);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a casted scene data element.
        /// </summary>
        ///
        /// <param name="writer">The writer.</param>
        /// <param name="castedScene">Information describing the scene.</param>
        private void WriteCastedSceneData(XmlWriter writer, ts_DataActivityScene castedScene)
        {
            writer.WriteStartElement("CastedScene");
            // The scene attributes and the scheduled cast attributes are written independently, so
            // a CastedScene may carry either pair or both.
            if (castedScene.Scene != null)
            {
                writer.WriteAttributeString("SceneId", castedScene.Scene.SceneId.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("SceneName", castedScene.Scene.Name);
            }

            if (castedScene.ScheduledBasicCast != null)
            {
                // The id is the GetVal value written with the invariant culture, and the name is
                // the value's ToString.
                writer.WriteAttributeString("ScheduledBasicCastId", castedScene.ScheduledBasicCast.Value.GetVal().ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("ScheduledBasicCast", castedScene.ScheduledBasicCast.Value.ToString());
            }
            writer.WriteEndElement();
        }

        #region CastList

        private static void WriteCastList([NotNull] XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, bool withCast)
        {
            if (withCast)
            {
                writer.WriteStartElement("CastList"); //CastList

                // Production-team entries and unpublished roles are left out. The rest are ordered
                // by the role's Pos, then by BesSort within the same role.
                foreach (ts_DataBesetzungData data in casts.Where(n => n.BesetzungStd.StdVst != eInVst.Production && n.BesetzungStd.Publish).OrderBy(n => n.BesetzungStd.Pos).ThenBy(n => n.BesSort))
                {
                    WriteCast(writer, data);
                }

                writer.WriteEndElement(); //CastList
            }
        }

        private static void WriteCast([NotNull] XmlWriter writer, ts_DataBesetzungData cast)
        {
            // Entries missing their role data, person or RolleLtgD are skipped without writing a
            // Role element.
            if (cast.BesetzungStd == null || cast.Person == null || cast.BesetzungStd.RolleLtgD == null)
            {
                return;
            }

            writer.WriteStartElement("Role"); //Role


            // Pos becomes Sort, Plakat becomes GroupSort and Leporello becomes AlternateGroupSort.
            // The same mapping is used in WriteProductionTeam and WriteBasicCastAll.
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


            // BesSort becomes the Cast element's Position.
            WriteCast(writer, cast.Person, cast.BesSort);

            writer.WriteEndElement(); //Role
        }

        private static void WriteProductionTeam([NotNull] XmlWriter writer, [NotNull] ts_DataBesetzungStdSoli pr)
        {
            // The Role element is written even when no person follows it.
            writer.WriteStartElement("Role");

            writer.WriteAttributeString("Sort", pr.Pos.ToString());
            writer.WriteAttributeString("GroupSort", pr.BesetzungStd.Plakat.ToString());
            writer.WriteAttributeString("AlternateGroupSort", pr.BesetzungStd.Leporello.ToString());
            writer.WriteAttributeString("RoleId", pr.BesetzungStd.Rolleid.ToString());
            writer.WriteAttributeString("RoleName", pr.BesetzungStd.RoleExport);
            writer.WriteAttributeString("IsStarRole", pr.BesetzungStd.IsStarRole.ToString().ToLower());
            writer.WriteAttributeString("CategoryId", pr.BesetzungStd.RolleLtgID.ToString());

            if (pr.BesetzungStd.RoleCategory != null)
            {
                writer.WriteAttributeString("RoleCategory", pr.BesetzungStd.RoleCategory.Name);
            }

            // Only Person1 is exported for a production-team role, and only when it is unlocked
            // and present. Its Position is fixed at 1.
            if (!pr.IsPerson1Locked && pr.Person1 != null)
            {
                WriteCast(writer, pr.Person1, 1);
            }

            writer.WriteEndElement();
        }

        private static void WriteBasicCast([NotNull] XmlWriter writer, [NotNull] ts_DataPersonal person, [NotNull] ts_DataBesetzungStdSoli basicCast, int index)
        {
            writer.WriteStartElement("DefaultCast");

            // AlternateNo is the zero-based index passed in by WriteBasicCastAll.
            writer.WriteAttributeString("AlternateNo", index.ToString());
            // The "N0" format rounds to a whole number and uses the current culture's group
            // separator.
            writer.WriteAttributeString("UnderstudyRank", basicCast.UnderstudyPosition.ToString("N0"));
            writer.WriteAttributeString("PersonId", person.PersNr.ToString());
            writer.WriteAttributeString("PersonName", person.Nachname);
            writer.WriteAttributeString("PersonFirstname", person.Vorname);
            writer.WriteAttributeString("PersonSearchname", person.Suchname);

            writer.WriteEndElement();
        }

        private static void WriteCast([NotNull] XmlWriter writer, [NotNull] ts_DataPersonal person, int index)
        {
            Requires.NotNull(person, "person");

            writer.WriteStartElement("Cast");

            // The position comes from the caller: BesSort for performance casts, or 1 for
            // production-team roles.
            writer.WriteAttributeString("Position", index.ToString());
            writer.WriteAttributeString("PersonId", person.PersNr.ToString());
            writer.WriteAttributeString("PersonName", person.Nachname);
            writer.WriteAttributeString("PersonFirstname", person.Vorname);
            writer.WriteAttributeString("PersonSearchname", person.Suchname);

            writer.WriteEndElement();
        }

        private static void WriteBasicCastAll([NotNull] XmlWriter writer, [NotNull] ts_DataBesetzungStdSoli pr)
        {
            // Persons who are missing, who are the empty person marker, or who are marked secret
            // are skipped; the order of the slots is kept.
            List<ts_DataPersonal> personen = pr.GetUnLockedPersons()
                                               .Select(p => p.Item2)
                                               .Where(person => !Equals(person.PersNr, ts_evt.PersNrNULL))
                                               .ToList();

            // A role with no remaining persons produces no Role element.
            if (personen.Count > 0)
            {
                writer.WriteStartElement("Role");

                writer.WriteAttributeString("Sort", pr.Pos.ToString());
                writer.WriteAttributeString("GroupSort", pr.BesetzungStd.Plakat.ToString());
                writer.WriteAttributeString("AlternateGroupSort", pr.BesetzungStd.Leporello.ToString());
                writer.WriteAttributeString("RoleId", pr.BesetzungStd.Rolleid.ToString());
                writer.WriteAttributeString("RoleName", pr.BesetzungStd.RoleExport);
                writer.WriteAttributeString("IsStarRole", pr.BesetzungStd.IsStarRole.ToString().ToLower());
                writer.WriteAttributeString("CategoryId", pr.BesetzungStd.RolleLtgID.ToString());
                if (pr.BesetzungStd.RoleCategory != null)
                {
                    writer.WriteAttributeString("RoleCategory", pr.BesetzungStd.RoleCategory.Name);
                }
               
                // The index counts only the persons kept above. For example, two kept persons get
                // AlternateNo 0 and 1, whatever their original slots.
                for (int i = 0; i < personen.Count; i++)
                {
                    WriteBasicCast(writer, personen[i], pr, i);
                }

                writer.WriteEndElement(); //Role
            }
        }

        #endregion CastList

        [NotNull]
        private static ts_DataAuff_C GetActivityData([NotNull] ActivityFilter filter)
        {
            // This sets the flag on the caller's filter object, and DoExport relies on switching
            // it back afterwards.
            filter.WithSubActivities = false;
            ts_DataAuff_C data = new ts_DataAuff_C(ts_evt.aktConnection, filter);
            // Related data is loaded on the whole collection before any writing, and WriteActivity
            // reads these values for each activity.
            data.LoadAbo();
            data.LoadAuffDetails();
            data.LoadPressetext();
            data.LoadStuecke(true);
            return data;
        }

        [NotNull]
        private static ActivityFilter GetActivityFilter(Zeitraum period)
        {
            // Activities of every category are included, while canceled and locked ones are
            // excluded.
            return new ActivityFilter(period)
            {
                BaseCategorys = ts_DataAuffTyp_C.AllCategorys,
                WithCanceled = false,
                WithLocked = false
            };
        }

        [NotNull]
        private static XmlWriter GetNewWriter([NotNull] string fileName)
        {
            // The directory is created first because XmlWriter.Create fails when the target
            // directory does not exist.
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));
            // Output is indented with four spaces per level.
            return XmlWriter.Create(fileName, new XmlWriterSettings {Indent = true, IndentChars = "    "});
        }

        public override ITS_ExportTyp[] SupportedExportFormats
        {
            // A new format instance is created on each read of this property.
            get { return new ITS_ExportTyp[] { new JalbenoExportFileFormat() }; }
        }
    }
}
