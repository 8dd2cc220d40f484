/*
 * Writes one indented XML file per export run, covering the productions, their performance
 * activities and, when a cast period is set, the role and cast data for each season that overlaps
 * the export period. DoExport resolves the file name, writes the root element and settings, then
 * loads activities, sub-activities and cast entries before handing everything to WriteProductions.
 * WriteProductions nests Seasons, Productions, production parts, activities and cost units, and
 * the activity writers descend into prices, subscriptions, press texts, casts, scenes and one
 * level of sub-activities. The two fields m_withCast and m_casts are set at the start of DoExport
 * and read by the writing methods, so those methods are meant to run only from within DoExport.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Jalbeno.Export.FlexExport;
using Jalbeno.Export.Forms;
using Jalbeno.Export.Properties;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;

namespace Jalbeno.Export.XmlProductionRoot
{
    [ExportPage(typeof(ctrlGeneralSettings), 0)]
    [ExportPage(typeof(ctrlFtpSettings), 10)]

    public class JalbenoExportProductionRoot8 : ActivityExportBase
    {
        #region Nested Types

        #region JalbenoExportFileFormat

        /// <summary>
        /// Muss für alle Exporte in das Jalbeno eigene Exportformat angelegt werden!
        /// </summary>
        private class JalbenoExportFileFormat : ITS_ExportTyp
        {
            /// <summary>
            /// Writes the export file.
            /// </summary>
            /// <param name="ds">The data set.</param>
            /// <param name="exportpath">The directory to export to.</param>
            /// <returns>List with all files that were created</returns>
            public List<string> WriteExportFile(DataSet ds, string exportpath)
            {
                return null;
            }

            /// <summary>
            /// The extension is given without a dot; DoExport builds its file name with a literal
            /// ".xml" and does not read this property.
            /// </summary>
            public string FileExtention => "xml";

            public string FileFilter => Resources.JalbenoExportFileFormat_FileFilter;

            public ProgressBar setProzessBar { set { } }

            public int ID => 1;

            public string Description => "Jalbeno XML Format";
        }

        #endregion

        #region BasicCastSoloistExportData

        /// <summary>
        /// Export Model fpr soli data
        /// </summary>
        private struct BasicCastSoloistExportData
        {
            #region Public Properties

            /// <summary>
            /// Gets or sets the person.
            /// </summary>
            /// <value>
            /// The person.
            /// </value>
            public ts_DataPersonal Person { get; set; }

            /// <summary>
            /// Gets or sets the position.
            /// </summary>
            /// <value>
            /// The position.
            /// </value>
            public int Position { get; set; }

            /// <summary>
            /// Gets or sets the alternate no.
            /// </summary>
            /// <value>
            /// The alternate no.
            /// </value>
            public int AlternateNo { get; set; }

            /// <summary>
            /// Gets or sets the understudy rank.
            /// </summary>
            /// <value>
            /// The understudy rank.
            /// </value>
            public int UnderstudyRank { get; set; }

            #endregion
        }

        #endregion

        #endregion

        /// <summary>
        /// Maps an activity number (AuffNr) to its published cast entries; it is filled in DoExport
        /// only when cast export is on, and it is read through the m_withCast guard in
        /// WriteActivity.
        /// </summary>
        private ILookup<int, ts_DataBesetzungData> m_casts;
        /// <summary>
        /// Set at the start of every DoExport call and read by WriteProductions, WriteActivity and
        /// WriteProductionParts to decide whether any cast elements are written at all.
        /// </summary>
        private bool m_withCast;

        /// <summary>
        /// This value is written as the Format attribute of the root element, next to the Version
        /// value below.
        /// </summary>
        [LocalizationRequired(false)]
        public override string Name => "Jalbeno XML";

        #region Implemented Interfaces

        #region ActivityExportBase

        /// <summary>
        /// Gets the version of the exporter.
        /// </summary>
        /// <value>The version.</value>
        public override string Version => "8.0";

        /// <summary>
        /// The revision is appended after FullName and a dot in the XML comment that opens every
        /// exported file.
        /// </summary>
        public override string Revision => "2";

        /// <summary>
        /// Do the export
        /// </summary>
        /// <param name="settings">settings object</param>
        /// <returns></returns>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            // The file is named after the export's Bezeichnung inside the resolved export path,
            // and this same path is returned in the ExportResult, so renaming here changes what
            // callers receive.
            var sFileName = Path.Combine(settings.GetResolvedExportPath(), settings.Bezeichnung + ".xml");

            // The using block disposes the writer, which flushes the file before the result is
            // returned; an exception while writing leaves a partly written file behind.
            using (var writer = GetNewWriter(sFileName))
            {
                // Cast data is exported only when the cast period is not empty and does not run
                // from year 1900 to year 3000; for example, a period starting in 1900 and ending
                // in 3000 gives false, and a period ending in any other year gives true.
                m_withCast = !settings.CastExportPeriod.IsEmpty && (settings.CastExportPeriod.Start.Year != 1900 || settings.CastExportPeriod.End.Year != 3000);

                // The comment is written before the root element, so it sits at document level
                // ahead of the Jalbeno element.
                writer.WriteComment("Export by Jalbeno, Provider " + FullName + "." + Revision);
                writer.WriteStartElement("Jalbeno");
                writer.WriteAttributeString("Format", Name);
                writer.WriteAttributeString("Version", Version);
                // The "s" format gives a sortable, culture-independent local timestamp of the form
                // yyyy-MM-ddTHH:mm:ss with no time zone.
                writer.WriteAttributeString("CreatedOn", DateTime.Now.ToString("s"));
                writer.WriteAttributeString("CreatedBy", ts_evt.Security.User.FullUserName);

                // Settings must be written before the seasons because the writer is forward-only
                // and the element order in the file follows the call order.
                WriteSettings(writer, settings, m_withCast);

                // GetActivityData sets WithSubActivities to false on this filter, and the two
                // lines after it switch the same filter object to load only the children of the
                // activities just loaded.
                var activityFilter = GetActivityFilter(settings.ExportPeriod);
                var activityData = GetActivityData(activityFilter);
                // Reusing the filter keeps the same period and category settings, and
                // ParentActivities restricts the second query to sub-activities of the first
                // result.
                activityFilter.WithSubActivities = true;
                activityFilter.ParentActivities = activityData;
                var subactivities = GetSubActivities(activityFilter);

                if (m_withCast)
                {
                    // Only published cast entries for the loaded activities and for module
                    // ts_Module.Ert are read; roles and persons are loaded before grouping so
                    // WriteCast can read RolleLtgD, RoleCategory and Person from each entry.
                    var castFilter = new CastFilter(activityData) { OnlyPublished = true, Modul = ts_Module.Ert };
                    var castData = new ts_DataBesetzungData_C(ts_evt.aktConnection, castFilter);
                    castData.LoadRoles();
                    castData.LoadPersons();
                    // A lookup returns an empty sequence for an activity number with no cast, so
                    // WriteActivity can index it without checking for a missing key.
                    m_casts = castData.ToLookup(n => n.AuffNr);
                }

                // The productions come from the activities already loaded (published only), so a
                // production with no activity in the period is not exported.
                WriteProductions(writer, activityData.LoadStuecke(isPublished: true), activityData,
                                 subactivities, settings);

                // This closes the root "Jalbeno" element. Any elements still open are closed when
                // the writer is disposed.
                writer.WriteEndElement();
            }

            return new ExportResult { ExportedFiles = new[] { sFileName } };
        }

        /// <summary>
        /// Loads the sub-activities selected by the filter and groups them by their parent, so
        /// WriteSubActivities can find the children of one activity by dictionary lookup; a parent
        /// with no children has no key.
        /// </summary>
        private IDictionary<ts_DataAuff, List<ts_DataAuff>> GetSubActivities(ActivityFilter filter)
        {
            var activityData = new ts_DataAuff_C(ts_evt.aktConnection, filter);

            return activityData
                   .GroupBy(a => a.ParentActivity)
                   .ToDictionary(a => a.Key, a => a.ToList());
        }

        /// <summary>
        /// Writes the export period as plain yyyy-MM-dd dates and the cast flag as lowercase "true"
        /// or "false".
        /// </summary>
        private static void WriteSettings(XmlWriter writer, ts_DataPlanExport settings, bool withCast)
        {
            writer.WriteStartElement("Exportsettings");
            writer.WriteElementString("Start-Date", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
            writer.WriteElementString("End-Date", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));
            // Boolean ToString gives "True" or "False", so ToLower is needed to produce the
            // lowercase XML boolean form.
            writer.WriteElementString("WithCast", withCast.ToString(CultureInfo.InvariantCulture).ToLower());
        }

        /// <summary>
        /// Writes every overlapping season with its productions; a production listed under several
        /// seasons is written once per season, each time with only the activities whose date falls
        /// inside that season's period.
        /// </summary>
        private void WriteProductions(XmlWriter writer,
            Jalbeno.DataClasses.Dispo.ts_DataStueck_C productions,
            IEnumerable<ts_DataAuff> activities,
            IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities,
            ts_DataPlanExport settings)
        {
            // The count and the counter drive ReportProgress; the counter is raised once per
            // written production element.
            var count = productions.Count;
            var i = 0;
            ReportProgress(i, count, null);

            // An empty default keeps the later Where calls valid when no cast is exported, so
            // WriteProductionPart receives an empty sequence instead of null.
            IEnumerable<ts_DataBesetzungStdSoli> basicCast = Enumerable.Empty<ts_DataBesetzungStdSoli>();

            if (m_withCast)
            {
                // Basic cast is read for all overlapping seasons at once, restricted to published
                // entries and to the distinct child productions of every production's parts.
                var casts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection,
                                                          new BasicCastFilter
                                                          {
                                                              Seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod),
                                                              OnlyPublished = true,
                                                              Productions = productions.SelectMany(p => p.ProductionParts.Select(pp => pp.ChildProduction)).Distinct()
                                                          });

                // Keeps published entries that have at least one person whose PersNr is neither 0
                // nor ts_evt.PersNrNULL; the Where is deferred, so it is evaluated again for each
                // production and part below.
                basicCast = casts.Where(aa => aa.Publish && aa.Persons.Any(p => p.PersNr.EqualsNone(0, ts_evt.PersNrNULL)));
            }

            writer.WriteStartElement("Seasons");
            // Seasons are computed again from the export period, so the set matches the one used
            // for the basic cast query above.
            foreach (var season in ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod))
            {
                writer.WriteStartElement("Season");
                writer.WriteAttributeString("SeasonName", season.Name);

                writer.WriteStartElement("Productions");
                // A production is written under a season only if its Seasons collection contains
                // that season object.
                foreach (var production in productions.Where(n => n.Seasons.Contains(season)))
                {
                    ReportProgress(++i, count, null);

                    writer.WriteStartElement("Production");
                    writer.WriteAttributeString("ProductionId", production.SNr.ToString());
                    writer.WriteAttributeString("Title", production.Originaltitel);
                    writer.WriteAttributeString("IsPublished", production.WebPublish.ToString().ToLower());

                    writer.WriteStartElement("Genre");
                    writer.WriteAttributeString("GenreId", production.Genre.TypID.ToString());
                    writer.WriteAttributeString("GenreName", production.Genre.Name);
                    writer.WriteEndElement();

                    // Narrows the shared basic cast to this production and season through
                    // ExportTools.IsBasicCastOfProductionInSeason before writing the production's
                    // own fields and roles.
                    var currentBasicCast = basicCast.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, production.SNr, season));
                    WriteProductionPart(writer, production, currentBasicCast, m_withCast);

                    // Parts whose child equals the parent are skipped so a production is not
                    // listed as its own part, and the rest are written in Sort order.
                    var productionParts = production.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId)
                        .OrderBy(n => n.Sort);
                    if (productionParts.Any())
                    {
                        writer.WriteStartElement("ProductionParts");
                        foreach (var part in productionParts)
                        {
                            writer.WriteStartElement("Production");
                            writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                            writer.WriteAttributeString("ProductionTitle", part.ChildProduction.Originaltitel);
                            writer.WriteAttributeString("Sort", part.Sort.ToString());

                            var currentBasicCast2 = basicCast.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, part.ChildProductionId, season));
                            WriteProductionPart(writer, part.ChildProduction, currentBasicCast2, m_withCast);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }

                    // Activities are matched by production number and by their Datum lying inside
                    // the season period, so each activity ends up only under the season that
                    // contains its date.
                    WriteActivities(writer, activities.Where(n => n.Snr == production.SNr && season.Period.ContainsDate(n.Datum, false)), subactivities);

                    // Cost units come after the activities, and ModifiedOn is written last inside
                    // the production element.
                    WriteCostUnits(writer, production);

                    writer.WriteElementStringIfNotEmpty("ModifiedOn", production.LastModified.ToString("s"));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement(); //Productions
                writer.WriteEndElement(); //Season
            }
            writer.WriteEndElement(); //Seasons
        }

        /// <summary>
        /// Reads cost units from the basic data cache and writes those assigned to this production;
        /// with none found, no CostUnits element is written.
        /// </summary>
        private void WriteCostUnits(XmlWriter writer, ts_DataStueck production)
        {
            // ProductionId is nullable, so cost units without a production are excluded before the
            // number comparison.
            var costUnits = ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.ts_eKostenstelle)
                .Where(c => c.ProductionId.HasValue && c.ProductionId == production.SNr).ToList();

            if (costUnits.Count == 0)
            {
                return;
            }
            writer.WriteStartElement("CostUnits");
            foreach (var costUnit in costUnits)
            {
                WriteCostUnitElement(writer, costUnit);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one CostUnit element; addBookablePeriod lets the activity writer leave out the
        /// BookableFrom and BookableTo attributes, while production cost units include them.
        /// </summary>
        private static void WriteCostUnitElement(XmlWriter writer, ts_DataCostUnit costUnit, bool addBookablePeriod = true)
        {
            writer.WriteStartElement("CostUnit");
            writer.WriteAttributeString("CostUnitId", costUnit.CostUnitId.ToString());
            writer.WriteAttributeString("Number", costUnit.Number);
            writer.WriteAttributeString("Description", costUnit.Description);
            if (addBookablePeriod)
            {
                if (costUnit.BookableFrom != null)
                {
                    // The quoted hyphens are literal separators, giving a date such as yyyy-MM-dd
                    // regardless of the current culture's date separator; a null bound writes no
                    // attribute.
                    writer.WriteAttributeString("BookableFrom", costUnit.BookableFrom.Value.ToString("yyyy'-'MM'-'dd"));
                }
                if (costUnit.BookableTo != null)
                {
                    writer.WriteAttributeString("BookableTo", costUnit.BookableTo.Value.ToString("yyyy'-'MM'-'dd"));
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the descriptive texts of a production or part and, only with cast export on, the
        /// production team list and the default cast list built from the passed basic cast entries.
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

            // Without cast export the method ends after the text fields, so neither
            // ProductionTeamCastList nor DefaultCastList appears in the file.
            if (!withCast)
            {
                return;
            }

            //Production team
            writer.WriteStartElement("ProductionTeamCastList");
            // Entries whose role has StdVst equal to eInVst.None form the production team, keyed
            // by role so each published role can fetch its entries.
            var teamGrouped = team.Where(n => n.BesetzungStd.StdVst == eInVst.None)
                                  .GroupBy(n => n.BesetzungStd)
                                  .OrderBy(g => g.Key.Pos)
                                  .ToDictionary(g => g.Key, g => g.ToList());

            // Every published role of module ts_Module.Ert that belongs to this production number
            // gets a Role element, even one with no cast entries.
            var roles =
                production.Roles.Where(
                    r =>
                    r.OwnerGroup.Modul == ts_Module.Ert && r.StdVst == eInVst.None && r.Publish &&
                    r.Snr == production.SNr);

            foreach (var role in roles)
            {
                List<ts_DataBesetzungStdSoli> castEntries;
                // TryGetValue leaves castEntries null for a role with no entries, and
                // WriteProductionTeam accepts null and then writes the role without Cast children.
                teamGrouped.TryGetValue(role, out castEntries);
                WriteProductionTeam(writer, role, castEntries);
            }

            writer.WriteEndElement();

            //Default cast
            writer.WriteStartElement("DefaultCastList");
            // The complement of the team filter: roles with any StdVst other than eInVst.None are
            // written as default cast.
            var castsGrouped = team.Where(n => n.BesetzungStd.StdVst != eInVst.None)
                                   .GroupBy(n => n.BesetzungStd)
                                   .OrderBy(g => g.Key.Pos)
                                   .ToDictionary(g => g.Key, g => g.ToList());

            // The same module, publish and production checks as for the team roles, with the
            // StdVst test reversed so each role lands in exactly one of the two lists.
            var castRoles =
                production.Roles.Where(
                    r =>
                    r.OwnerGroup.Modul == ts_Module.Ert && r.StdVst != eInVst.None && r.Publish &&
                    r.Snr == production.SNr);

            foreach (var role in castRoles)
            {
                List<ts_DataBesetzungStdSoli> castEntries;
                castsGrouped.TryGetValue(role, out castEntries);
                WriteBasicCastAll(writer, role, castEntries);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an Activities element, which is present even when no activity matches, and skips
        /// null entries in the sequence.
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
        /// Writes one activity with its times, status, stage, booking status, type, price group,
        /// subscriptions, press text, cast, scenes, parts and sub-activities in a fixed order that
        /// determines the element order in the file.
        /// </summary>
        private void WriteActivity([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity, [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            writer.WriteStartElement("Activity");
            writer.WriteAttributeString("ActivityId", activity.AuffNr.ToString());
            writer.WriteAttributeString("Start", activity.Start.ToString("s"));
            // The published start time comes from the production when there is no press text or it
            // is marked NotInPress, otherwise from the press text; PublishEndTime below follows
            // the same rule.
            writer.WriteAttributeString(
                "PublishStartTime",
                (activity.Pressetext == null || activity.Pressetext.NotInPress ? activity.Stueck.PublicStartTime : activity.Pressetext.PublicStartTime).ToString().ToLower());
            writer.WriteAttributeString("PrintStartTime", activity.VonZeitDrucken.ToString().ToLower());
            writer.WriteAttributeString("End", activity.End.ToString("s"));
            writer.WriteAttributeString("PublishEndTime", (activity.Pressetext == null || activity.Pressetext.NotInPress ? activity.Stueck.PublicEndTime : activity.Pressetext.PublicEndTime).ToString().ToLower());
            writer.WriteAttributeString("PrintEndTime", activity.BisZeitDrucken.ToString().ToLower());
            writer.WriteAttributeString("PlanningStatus", activity.Status.ToString());

            // Without details both IsBookable and IsPublished are written as "false", and
            // ExActivityId is written only for a positive external id.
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

            // BookingStatus needs both the details and a loaded status object, since its name is
            // read from VKStatus.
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
            writer.WriteAttributeString("IsPerformance", (activity.AuffTyp.Category == ts_Category.Performance).ToString().ToLower());
            writer.WriteEndElement();

            // The effective price category may be null, in which case WritePriceGroup writes
            // nothing.
            var group = activity.EffectivPriceCategory;
            WritePriceGroup(writer, group);

            //Subscription
            WriteSubscriptions(writer, activity.Subscriptions);

            WritePresstext(writer, activity);

            // Starts empty so that, without cast export or before m_casts is filled, the cast list
            // and part casts receive no entries.
            var casts = Enumerable.Empty<ts_DataBesetzungData>();

            if (m_withCast && m_casts != null)
            {
                casts = m_casts[activity.AuffNr];
            }
            // Only entries whose role belongs to the activity's own production go into the main
            // CastList; entries for child productions are written under ProductionParts.
            WriteCastList(writer, casts.Where(n => n.BesetzungStd.Snr == activity.Snr), m_withCast);

            // Cast auf scene basis
            WriteCastedScenesData(writer, activity.CastedScenes);

            //Productions
            WriteProductionParts(writer, casts, activity);

            //SubActivities
            WriteSubActivities(writer, activity, subactivities);

            //ChangeNote
            if (activity.AuffDetails != null)
            {
                writer.WriteElementStringIfNotEmpty("ChangeNote", activity.AuffDetails.PublicChangeNote);
            }
            writer.WriteElementStringIfNotEmpty("Note", activity.BemerkungOnly);
            writer.WriteElementStringIfNotEmpty("NumberOfPerformance", activity.GetProductionNo(true));
            writer.WriteElementStringIfNotEmpty("NumberOfPerformanceAllSeasons", activity.GetProductionNo(false));

            // The activity's cost unit is written without the bookable period, unlike the
            // production cost units.
            if (activity.CostUnit != null)
            {
                WriteCostUnitElement(writer, activity.CostUnit, false);
            }
 
            writer.WriteElementStringIfNotEmpty("ModifiedOn", activity.LastModified.ToString("s"));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Looks up the children of this activity; a null dictionary, a missing key or a null list
        /// each end the method without writing a SubActivities element.
        /// </summary>
        private void WriteSubActivities([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity, [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
        {
            if (subactivities == null)
            {
                return;
            }

            List<ts_DataAuff> subs;
            // Sub-activities are themselves written with a null dictionary, so only one level of
            // children is exported.
            if (!subactivities.TryGetValue(activity, out subs))
            {
                return;
            }

            if (subs != null)
            {
                WriteSubActivities(writer, subs);
            }
        }

        /// <summary>
        /// Writes each real part of the activity's production with the activity's cast entries for
        /// that part's child production.
        /// </summary>
        private void WriteProductionParts(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, ts_DataAuff activity)
        {
            var productionParts = activity.Stueck.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId)
                                          .OrderBy(n => n.Sort);
            if (productionParts.Any())
            {
                writer.WriteStartElement("ProductionParts");
                foreach (var part in productionParts)
                {
                    writer.WriteStartElement("Production");
                    writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                    writer.WriteAttributeString("Title", part.ChildProduction.Originaltitel);
                    // casts is the full cast of the activity, and the filter keeps only entries
                    // whose role belongs to this child production.
                    WriteCastList(writer, casts.Where(n => n.BesetzungStd.Snr == part.ChildProductionId), m_withCast); //Cast
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes title and texts from the press text when one exists and is not marked NotInPress;
        /// otherwise only productions of type Tray get a Title, taken from the activity's
        /// Bemerkung.
        /// </summary>
        private static void WritePresstext([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity)
        {
            if (activity.Pressetext == null || activity.Pressetext.NotInPress)
            {
                if (activity.Stueck.Type == ProductionType.Tray)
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
        /// An empty list writes no Subscriptions element; each entry writes its id and the linked
        /// subscription's long name.
        /// </summary>
        private static void WriteSubscriptions([NotNull] XmlWriter writer, [NotNull] IList<ts_DataAbo_Auff> activitySubscriptions)
        {
            if (!activitySubscriptions.Any())
            {
                return;
            }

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
        /// Writes the price group's number, short name as Code and name as Range, or nothing for a
        /// null group.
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
        /// Writes the children of one activity; WriteActivity is called with a null dictionary so
        /// these children get no SubActivities element of their own.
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
        /// Keeps scenes that have a scene or a scheduled basic cast; with none left, no
        /// CastedScenes element is written.
        /// </summary>
        private void WriteCastedScenesData(XmlWriter writer, IEnumerable<ts_DataActivityScene> castedScenes)
        {
            var castedScenesList = castedScenes.Where(c => c.Scene != null || c.ScheduledBasicCast != null).ToList();
            if (castedScenesList.Count == 0)
            {
                return;
            }

            writer.WriteStartElement("CastedScenes");

            foreach (var castedScene in castedScenesList)
            {
                WriteCastedSceneData(writer, castedScene);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Each attribute pair is written only when its source is set, so a CastedScene may carry
        /// scene attributes, basic cast attributes or both.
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
                // The id is the numeric value from GetVal and the name is the value's ToString,
                // both taken from the same non-null ScheduledBasicCast.
                writer.WriteAttributeString("ScheduledBasicCastId",
                                            castedScene.ScheduledBasicCast.Value.GetVal().ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("ScheduledBasicCast",
                                            castedScene.ScheduledBasicCast.Value.ToString());
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a CastList of published roles with StdVst other than eInVst.None; without cast
        /// export nothing is written, not even an empty element.
        /// </summary>
        private static void WriteCastList(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, bool withCast)
        {
            if (!withCast)
            {
                return;
            }

            writer.WriteStartElement("CastList");
            // GroupBy keeps the order in which keys first appear and the order of items inside
            // each group, so roles come out by Pos and persons inside a role by BesSort.
            var groupedCPositions = casts.Where(n => n.BesetzungStd.StdVst != eInVst.None && n.BesetzungStd.Publish)
                                         .OrderBy(n => n.BesetzungStd.Pos)
                                         .ThenBy(n=> n.BesSort)
									     .GroupBy(n => n.BesetzungStd);
            foreach (var pGroup in groupedCPositions)
            {
                WriteCast(writer, pGroup);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one Role for a group of cast entries and a Cast child for each entry with a
        /// person; a group whose role or RolleLtgD is null is skipped entirely.
        /// </summary>
        private static void WriteCast(XmlWriter writer, IGrouping<ts_DataBesetzungStd, ts_DataBesetzungData> castGroup)
        {
            var cast = castGroup.Key;
            if (cast == null || cast.RolleLtgD == null)
            {
                return;
            }

            writer.WriteStartElement("Role");
            writer.WriteAttributeString("Sort", cast.Pos.ToString());
            writer.WriteAttributeString("GroupSort", cast.Plakat.ToString());
            writer.WriteAttributeString("AlternateGroupSort", cast.Leporello.ToString());
            writer.WriteAttributeString("RoleId", cast.Rolleid.ToString());
            writer.WriteAttributeString("RoleName", cast.RoleExport);
            writer.WriteAttributeString("IsStarRole", cast.IsStarRole.ToString().ToLower());
            writer.WriteAttributeString("CategoryId", cast.RolleLtgID.ToString());
            if (cast.RoleCategory != null)
            {
                writer.WriteAttributeString("RoleCategory", cast.RoleCategory.Name);
            }
            // Entries without a person are skipped, and BesSort is passed on as the Position
            // attribute of the Cast element.
            foreach (var item in castGroup)
            {
                if (item.Person == null)
                {
                    continue;
                }

                WriteCast(writer, item.Person, item.BesSort);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one team role; null castEntries or entries where Person1 is locked or missing
        /// leave the Role element without Cast children.
        /// </summary>
        private static void WriteProductionTeam(XmlWriter writer, ts_DataBesetzungStd role,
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
                // Only Person1 of each entry is exported, ordered by BesSort, which also becomes
                // the Cast Position.
                foreach (var soli in castEntries.Where(n => !n.IsPerson1Locked && n.Person1 != null).OrderBy(c => c.BesSort))
                {
                    WriteCast(writer, soli.Person1, soli.BesSort);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one DefaultCast element from a prepared export record; the person must not be
        /// null, since its fields are read directly.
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

        /// <summary>
        /// Writes one Cast element, using the given index as the Position attribute.
        /// </summary>
        private static void WriteCast(XmlWriter writer, [NotNull] ts_DataPersonal person, int index)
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
        /// Expands one basic cast entry into a record per unlocked person; Item1 of each pair
        /// becomes the alternate number and Item2 the person, while Position and UnderstudyRank
        /// come from the entry itself.
        /// </summary>
        private static IEnumerable<BasicCastSoloistExportData> GetBasicCastSoloistExportData(
            ts_DataBesetzungStdSoli soliData)
        {
            // For example, an entry with BesSort 3 and two unlocked persons yields two records
            // that both have Position 3 and differ in AlternateNo and Person.
            return soliData.GetUnLockedPersons().Select(person => new BasicCastSoloistExportData
            {
                Person = person.Item2,
                AlternateNo = person.Item1,
                Position = soliData.BesSort,
                UnderstudyRank = soliData.UnderstudyPosition
            });
        }

        /// <summary>
        /// Writes one default cast role with a DefaultCast element for every unlocked person of
        /// every entry; a null sequence gives a Role element with no children.
        /// </summary>
        private static void WriteBasicCastAll(
            XmlWriter writer,
            ts_DataBesetzungStd role,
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
                // SelectMany flattens the per-entry records in entry order, so persons of the
                // first entry come before those of the next.
                var x = basicCastEntries
                    .SelectMany(GetBasicCastSoloistExportData);

                foreach (var item in x)
                {
                    WriteBasicCast(writer, item);
                }
            }

            writer.WriteEndElement();
        }

        #endregion
        #endregion

        /// <summary>
        /// Get all necessary data for the updated activities
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        private static ts_DataAuff_C GetActivityData([NotNull] ActivityFilter filter)
        {
            // The main query must exclude sub-activities; DoExport switches this same filter on
            // afterwards to load them separately.
            filter.WithSubActivities = false;
            var activityData = new ts_DataAuff_C(ts_evt.aktConnection, filter);
            // Subscriptions, details, press texts and productions are loaded here because
            // WriteActivity reads Subscriptions, AuffDetails, Pressetext and Stueck from every
            // activity.
            activityData.LoadAbo();
            activityData.LoadAuffDetails();
            activityData.LoadPressetext();
            activityData.LoadStuecke(isPublished: true);
            return activityData;
        }

        [NotNull]
        private static ActivityFilter GetActivityFilter(Zeitraum period)
        {
            // Covers all base categories and includes cancelled activities but excludes locked
            // ones, for the given period.
            return new ActivityFilter(period)
                   {
                       BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.All,
                       WithCanceled = true,
                       WithLocked = false
                   };
        }

        /// <summary>
        /// Creates the output directory if needed and returns a writer indented with four spaces;
        /// the caller owns the writer and must dispose it.
        /// </summary>
        private static XmlWriter GetNewWriter(string fileName)
        {
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));
            return
                XmlWriter.Create(fileName,
                                 new XmlWriterSettings { Indent = true, IndentChars = "    " });
        }

        /// <summary>
        /// A new array and format instance is created on each access, listing only the Jalbeno XML
        /// format.
        /// </summary>
        public override ITS_ExportTyp[] SupportedExportFormats => new ITS_ExportTyp[] { new JalbenoExportFileFormat() };
    }
}
