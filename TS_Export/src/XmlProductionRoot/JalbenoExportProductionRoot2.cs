/*
 * Writes one indented XML file for the export settings, holding the export period and then, for
 * each season that GetOverlappingSeasons returns for that period, the productions of that season
 * with their genre, texts, production parts, optional team and default cast, and their activities.
 * DoExport sets m_withCast from the cast period, loads the activities once and, when cast is
 * wanted, groups the published cast of those activities into m_casts by activity number.
 * WriteProductions walks seasons and then productions, calling WriteProductionPart and
 * WriteActivities, which call the role and person writers below. Both fields must be set in
 * DoExport before WriteProductions runs.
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
using Jalbeno.Export.Forms;
using Jalbeno.Export.FlexExport;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using EnumExtensions = Jalbeno.Framework.Extensions.EnumExtensions;

namespace Jalbeno.Export.XmlProductionRoot
{
    /// <summary>
    /// Activity export for the XML format. The nested format class only describes the file type;
    /// the file itself is written by DoExport.
    /// </summary>
    [ExportPage(typeof(ctrlGeneralSettings), 0)]
    [ExportPage(typeof(ctrlFtpSettings), 10)]
    public class JalbenoExportProductionRoot2 : ActivityExportBase
    {
        /// <summary>
        /// The name is also written as the root element's Format attribute.
        /// </summary>
        [LocalizationRequired(false)]
        public override string Name
        {
            get { return "Jalbeno XML"; }
        }

        public override string Version
        {
            // Written as the root element's Version attribute.
            get { return "2.0"; }
        }

        public override string Revision
        {
            // Appended to FullName in the leading XML comment, for example FullName + ".6".
            get { return "6"; }
        }

        public override bool IsObsolete
        {
            get { return true; }
        }

        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            // The file is named after the settings' Bezeichnung inside the resolved export path; a
            // Bezeichnung of "Plan" gives "Plan.xml" there.
            var path = Path.Combine(settings.GetResolvedExportPath(), settings.Bezeichnung + ".xml");

            // Disposing the writer at the end of the block flushes and closes the file before the
            // result is returned.
            using (var writer = GetNewWriter(path))
            {
                // Cast is exported only for a non-empty cast period that is not exactly the
                // year-1900-to-year-3000 range; moving either end to another year turns it on. The
                // flag is stored because WriteProductions and WriteActivities read it too.
                m_withCast = !settings.CastExportPeriod.IsEmpty
                             && (settings.CastExportPeriod.Start.Year != 1900
                                 || settings.CastExportPeriod.End.Year != 3000);

                // The comment is written before the root element, so it sits directly after the
                // XML declaration.
                writer.WriteComment("Export by Jalbeno, Provider " + FullName + "." + Revision);

                writer.WriteStartElement("Jalbeno");
                writer.WriteAttributeString("Format", Name);
                writer.WriteAttributeString("Version", Version);
                // "s" gives a sortable local timestamp without time zone offset.
                writer.WriteAttributeString("CreatedOn", DateTime.Now.ToString("s"));
                writer.WriteAttributeString("CreatedBy", ts_evt.Security.User.FullUserName);

                WriteSettings(writer, settings, m_withCast);

                var activityData = GetActivityData(settings.ExportPeriod);

                if (m_withCast)
                {
                    // Cast rows are loaded only for the loaded activities, only published ones, in
                    // the Dispo module.
                    var castData = new ts_DataBesetzungData_C(ts_evt.aktConnection,
                                                              new CastFilter(activityData)
                                                                  {
                                                                      OnlyPublished = true,
                                                                      Modul = ts_Module.Dispo
                                                                  });
                    castData.LoadRoles();
                    castData.LoadPersons();

                    // Grouping by activity number lets WriteActivities fetch each activity's cast
                    // with one index; an activity without cast gets an empty sequence from the
                    // lookup, not an error.
                    m_casts = castData.ToLookup(n => n.AuffNr);
                }

                // LoadStuecke(true) on the same activity collection supplies the productions,
                // while the activities themselves are passed along for per-production filtering.
                WriteProductions(writer, activityData.LoadStuecke(true), activityData, settings);

                writer.WriteEndElement();
            }

            // The result lists the single file written above.
            return new ExportResult
                       {
                           ExportedFiles = new[]
                                               {
                                                   path
                                               }
                       }
                ;
        }

        /// <summary>
        /// Writes the export period as yyyy-MM-dd and the cast flag as lower-case "true" or
        /// "false"; bool.ToString gives "True"/"False", hence ToLower.
        /// </summary>
        private static void WriteSettings(XmlWriter writer, ts_DataPlanExport settings, bool withCast)
        {
            writer.WriteStartElement("Exportsettings");

            writer.WriteElementString("Start-Date", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
            writer.WriteElementString("End-Date", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));
            writer.WriteElementString("WithCast", withCast.ToString(CultureInfo.InvariantCulture).ToLower());
        }

        /// <summary>
        /// Cast per activity, keyed by activity number; built in DoExport only when m_withCast is
        /// true, so it is only read under that condition.
        /// </summary>
        private ILookup<int, ts_DataBesetzungData> m_casts;
        /// <summary>
        /// Set at the start of DoExport and read by the production and activity writers.
        /// </summary>
        private bool m_withCast;

        /// <summary>
        /// Progress is reported once per production per season it belongs to, so a production in
        /// two seasons advances the counter twice.
        /// </summary>
        private void WriteProductions(XmlWriter writer, ts_DataStueck_C productions,
                                      IEnumerable<ts_DataAuff> activities, ts_DataPlanExport settings)
        {
            var maxNo = productions.Count;
            var elementNo = 0;

            // Reports 0 of maxNo before the first production is written.
            ReportProgress(elementNo, maxNo, null);

            // Empty by default so that, without cast, the team filters below yield nothing.
            IEnumerable<ts_DataBesetzungStdSoli> seasonCasts = Enumerable.Empty<ts_DataBesetzungStdSoli>();

            // Basic cast is loaded for the child productions of all production parts in the
            // overlapping seasons, then kept only when published and having at least one person
            // whose number is neither 0 nor PersNrNULL. The Where is deferred, so it is
            // re-evaluated each time a team sequence is enumerated.
            if (m_withCast)
                seasonCasts =
                    new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection,
                                                  new BasicCastFilter
                                                      {
                                                          Seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod),
                                                          OnlyPublished = true,
                                                          Productions = productions.SelectMany(n => n.ProductionParts.Select(pp => pp.ChildProduction)).Distinct()
                                                      }).Where(aa => aa.Publish && aa.Persons.Any(p => p.PersNr.EqualsNone(0, ts_evt.PersNrNULL)));

            writer.WriteStartElement("Seasons");

            // A production is written under every season its Seasons collection contains, so it
            // can appear more than once.
            foreach (ts_DataSpielzeit season in ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod))
            {
                writer.WriteStartElement("Season");
                writer.WriteAttributeString("SeasonName", season.Name);

                writer.WriteStartElement("Productions");

                foreach (ts_DataStueck production in productions.Where(n => n.Seasons.Contains(season)))
                {
                    // Pre-increment, so the first production reports 1 of maxNo.
                    ReportProgress(++elementNo, maxNo, null);

                    writer.WriteStartElement("Production");
                    writer.WriteAttributeString("ProductionId", production.SNr.ToString());
                    writer.WriteAttributeString("Title", production.Originaltitel);

                    writer.WriteStartElement("Genre");
                    writer.WriteAttributeString("GenreId", production.Genre.TypID.ToString());
                    writer.WriteAttributeString("GenreName", production.Genre.Name);
                    writer.WriteEndElement();

                    // Keeps only basic cast entries that ExportTools matches to this production
                    // and season; the sequence is deferred and enumerated once for each of the two
                    // cast lists.
                    IEnumerable<ts_DataBesetzungStdSoli> team = seasonCasts.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, production.SNr, season));

                    WriteProductionPart(writer, production, team, m_withCast);

                    // Parts whose child equals the parent are skipped, so only real
                    // sub-productions are listed, ordered by Sort. The query is deferred and
                    // enumerated by both Any and foreach.
                    var childPlays = production
                        .ProductionParts
                        .Where(n => n.ChildProductionId != n.ParentProductionId)
                        .OrderBy(n => n.Sort);

                    // The ProductionParts element is omitted when no such part exists.
                    if (childPlays.Any())
                    {
                        writer.WriteStartElement("ProductionParts");

                        foreach (ts_DataStueckeTeil part in childPlays)
                        {
                            writer.WriteStartElement("Production");
                            writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                            writer.WriteAttributeString("ProductionTitle", part.ChildProduction.Originaltitel);
                            writer.WriteAttributeString("Sort", part.Sort.ToString());

                            // Each part gets the basic cast matched to its own child production id
                            // in the same season.
                            IEnumerable<ts_DataBesetzungStdSoli> casts = seasonCasts.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, part.ChildProductionId, season));
                            WriteProductionPart(writer, part.ChildProduction, casts, m_withCast);

                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                    }

                    // Activities are limited to this production and to dates inside the season's
                    // period, so an activity outside every written season is not exported.
                    WriteActivities(writer, activities.Where(n => n.Snr == production.SNr && season.Period.ContainsDate(n.Datum, false)), settings.CastExportPeriod);

                    writer.WriteElementStringIfNotEmpty("ModifiedOn", production.LastModified.ToString("s"));

                    writer.WriteEndElement(); // Production
                }
                writer.WriteEndElement(); //Productions

                writer.WriteEndElement(); // Season
            }
            writer.WriteEndElement(); // Seasons
        }

        /// <summary>
        /// Writes the text fields of a production and, with cast on, two lists from the same team:
        /// entries with StdVst equal to eInVst.Interne go to ProductionTeamCastList with one person
        /// each, all others to DefaultCastList with every unlocked person. Without cast neither
        /// list element is written, not even empty.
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


            if (withCast)
            {
                writer.WriteStartElement("ProductionTeamCastList");

                // Ordered by Pos so roles keep their planned sequence.
                foreach (ts_DataBesetzungStdSoli pr in team.Where(n => n.BesetzungStd.StdVst == eInVst.Interne).OrderBy(n => n.Pos))
                    WriteProductionTeam(writer, pr);

                writer.WriteEndElement();

                writer.WriteStartElement("DefaultCastList");

                foreach (ts_DataBesetzungStdSoli pr in team.Where(n => n.BesetzungStd.StdVst != eInVst.Interne).OrderBy(n => n.Pos))
                    WriteBasicCastAll(writer, pr);

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// All attributes of an Activity are written before its first child element, because
        /// XmlWriter rejects attributes once element content has started; any new attribute has to
        /// go before the Stage element.
        /// </summary>
        private void WriteActivities(XmlWriter writer, IEnumerable<ts_DataAuff> activities, Zeitraum castPeriod)
        {
            writer.WriteStartElement("Activities");

            foreach (ts_DataAuff activity in activities)
            {
                writer.WriteStartElement("Activity");
                writer.WriteAttributeString("ActivityId", activity.AuffNr.ToString());
                writer.WriteAttributeString("Start", activity.Start.ToString("s"));
                writer.WriteAttributeString("End", activity.End.ToString("s"));
                writer.WriteAttributeString("PlanningStatus", activity.Status.ToString());

                if (activity.AuffDetails != null)
                {
                    // Lower-cased so the values read "true" or "false".
                    writer.WriteAttributeString("IsBookable", activity.AuffDetails.IsBookable.ToString().ToLower());
                    writer.WriteAttributeString("IsPublished", activity.AuffDetails.IsPublished.ToString().ToLower());

                    // Only positive ids are written; with a null id the > 0 comparison is false,
                    // so nothing is written. An id of 0 is left out, an id of 17 gives
                    // ExActivityId="17".
                    if (activity.AuffDetails.ExterneSpielplanID > 0 && activity.AuffDetails.ExterneSpielplanID != null)
                        writer.WriteAttributeString("ExActivityId", activity.AuffDetails.ExterneSpielplanID.ToString());
                }
                else
                {
                    // Without details both flags are written as "false" so the attributes are
                    // always present.
                    writer.WriteAttributeString("IsBookable", false.ToString().ToLower());
                    writer.WriteAttributeString("IsPublished", false.ToString().ToLower());
                }

                writer.WriteStartElement("Stage");
                writer.WriteAttributeString("StageId", activity.ZrNr.ToString());
                writer.WriteAttributeString("StageName", activity.Buehne.Name);
                writer.WriteEndElement();

                // BookingStatus is written only when details and their status exist.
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
                // True only when the activity type's category is Performance.
                writer.WriteAttributeString("IsPerformance", (activity.AuffTyp.Category == ts_Category.Performance).ToString().ToLower());
                writer.WriteEndElement();

                // PriceGroup is written only when the activity has an effective price category.
                if (activity.EffectivPriceCategory != null)
                {
                    writer.WriteStartElement("PriceGroup");
                    writer.WriteAttributeString("PriceGroupId", activity.EffectivPriceCategory.PreisNr.ToString());
                    writer.WriteAttributeString("Code", activity.EffectivPriceCategory.ShortName);
                    writer.WriteAttributeString("Range", activity.EffectivPriceCategory.Name);
                    writer.WriteEndElement();
                }

                // The Subscriptions element is omitted when the activity has none.
                if (activity.Subscriptions.Any())
                {
                    writer.WriteStartElement("Subscriptions");

                    foreach (var subscription in activity.Subscriptions)
                    {
                        writer.WriteStartElement("Subscription");
                        writer.WriteAttributeString("SubscriptionId", subscription.zuAboNr.ToString());
                        writer.WriteAttributeString("Name", subscription.Subscription.LongName);
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }

                // Without a press text, or with one marked NotInPress, no texts are written; only
                // productions of type Sonstiges then get the activity's Bemerkung as Title.
                if (activity.Pressetext == null || activity.Pressetext.NotInPress)
                {
                    if (activity.Stueck.Type == ProductionType.Sonstiges)
                        writer.WriteElementStringIfNotEmpty("Title", activity.Bemerkung);
                }
                else
                {
                    ts_DataPressetext pressetext = activity.Pressetext;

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

                // Empty by default, so without cast the filters below produce nothing and m_casts
                // is never read.
                IEnumerable<ts_DataBesetzungData> castPerPosition = Enumerable.Empty<ts_DataBesetzungData>();

                if (m_withCast)
                    castPerPosition = m_casts[activity.AuffNr];

                // The activity's own cast list keeps only roles of its own production; roles of
                // sub-productions are written under ProductionParts below.
                WriteCastList(writer, castPerPosition.Where(n => n.BesetzungStd.Snr == activity.Snr), m_withCast);

                var childPlays = activity.Stueck.ProductionParts
                                     .Where(n => n.ChildProductionId != n.ParentProductionId)
                                     .OrderBy(n => n.Sort);

                // Casted scenes come after the cast list and before the production parts.
                WriteCastedScenesData(writer, activity.CastedScenes);

                if (childPlays.Any())
                {
                    writer.WriteStartElement("ProductionParts");

                    foreach (ts_DataStueckeTeil part in childPlays)
                    {
                        writer.WriteStartElement("Production");
                        writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
                        writer.WriteAttributeString("Title", part.ChildProduction.Originaltitel);

                        // Each part takes from the same activity cast only the roles whose
                        // production is that part's child production.
                        WriteCastList(writer, castPerPosition.Where(n => n.BesetzungStd.Snr == part.ChildProductionId), m_withCast);

                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }

                // The true and false arguments give the two counts written as NumberOfPerformance
                // and NumberOfPerformanceAllSeasons.
                writer.WriteElementStringIfNotEmpty("NumberOfPerformance", activity.GetProductionNo(true));
                writer.WriteElementStringIfNotEmpty("NumberOfPerformanceAllSeasons", activity.GetProductionNo(false));
                writer.WriteElementStringIfNotEmpty("ModifiedOn", activity.LastModified.ToString("s"));

                writer.WriteEndElement(); // Activity
            }
            writer.WriteEndElement(); // Activities
        }

        /// <summary>
        /// Keeps only scenes with a scheduled basic cast; the list is materialized so the emptiness
        /// check and the loop see the same entries, and no CastedScenes element is written when
        /// none remain.
        /// </summary>
        private void WriteCastedScenesData(XmlWriter writer, ActivityScenes castedScenes)
        {
            var castedScenesWithCast = castedScenes
                .Where(c => c.ScheduledBasicCast.HasValue)
                .ToList();

            if (castedScenesWithCast.Count == 0)
                return;

            writer.WriteStartElement("CastedScenes");

            foreach (var castedScene in castedScenesWithCast)
                WriteCastedSceneData(writer, castedScene);

            writer.WriteEndElement(); // CastedScenes
        }

        /// <summary>
        /// Each attribute pair is written only when its source is present, so a scene may carry
        /// only some of them. The scheduled basic cast gives a numeric id from GetVal in invariant
        /// culture and a name from its ToString.
        /// </summary>
        private void WriteCastedSceneData(XmlWriter writer, ts_DataActivityScene castedScene)
        {
            writer.WriteStartElement("CastedScene");

            if (castedScene.Production != null)
            {
                writer.WriteAttributeString("ProductionId", castedScene.Production.SNr.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("ProductionTitle", castedScene.Production.Originaltitel);
            }

            if (castedScene.Scene != null)
            {
                writer.WriteAttributeString("SceneId", castedScene.Scene.SceneId.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("SceneName", castedScene.Scene.Name);
            }

            if (castedScene.ScheduledBasicCast != null)
            {
                writer.WriteAttributeString("ScheduledBasicCastId", castedScene.ScheduledBasicCast.Value.GetVal().ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("ScheduledBasicCast", castedScene.ScheduledBasicCast.Value.ToString());
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// With cast on, writes a CastList even when empty, holding only published entries whose
        /// StdVst is not eInVst.Interne, ordered by Pos and then BesSort so alternates of one
        /// position stay in BesSort order. With cast off nothing is written.
        /// </summary>
        private static void WriteCastList(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, bool withCast)
        {
            if (withCast)
            {
                writer.WriteStartElement("CastList");

                foreach (var cast in casts
                    .Where(n => n.BesetzungStd.StdVst != eInVst.Interne && n.BesetzungStd.Publish)
                    .OrderBy(n => n.Pos).ThenBy(n => n.BesSort))
                {
                    WriteCast(writer, cast);
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Entries lacking a role, a person or a RolleLtgD are skipped without writing anything.
        /// Each remaining entry becomes its own Role element with one Cast, so two people on one
        /// role produce two Role elements.
        /// </summary>
        private static void WriteCast(XmlWriter writer, ts_DataBesetzungData cast)
        {
            if (cast.BesetzungStd == null || cast.Person == null)
                return;

            if (cast.BesetzungStd.RolleLtgD == null)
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
                writer.WriteAttributeString("RoleCategory", cast.BesetzungStd.RoleCategory.Name);

            // The person's Position attribute is the entry's BesSort.
            WriteCast(writer, cast.Person, cast.BesSort);

            writer.WriteEndElement(); // Role
        }

        /// <summary>
        /// Writes a team role with at most one person: Person1 at Position 1, left out when locked
        /// or missing, in which case the Role element is still written. Sort comes from the entry's
        /// Pos, not from the role's Pos.
        /// </summary>
        private static void WriteProductionTeam(XmlWriter writer, ts_DataBesetzungStdSoli pr)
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
                writer.WriteAttributeString("RoleCategory", pr.BesetzungStd.RoleCategory.Name);

            if (!pr.IsPerson1Locked && pr.Person1 != null)
                WriteCast(writer, pr.Person1, 1);

            writer.WriteEndElement(); // Role
        }

        /// <summary>
        /// AlternateNo is the zero-based index from WriteBasicCastAll. "N0" formats
        /// UnderstudyPosition with no decimals and the current culture's group separator.
        /// </summary>
        private static void WriteBasicCast(XmlWriter writer, ts_DataPersonal person, ts_DataBesetzungStdSoli basicCast, int index)
        {
            writer.WriteStartElement("DefaultCast");
            writer.WriteAttributeString("AlternateNo", index.ToString());
            writer.WriteAttributeString("UnderstudyRank", basicCast.UnderstudyPosition.ToString("N0"));
            writer.WriteAttributeString("PersonId", person.PersNr.ToString());
            writer.WriteAttributeString("PersonName", person.Nachname);
            writer.WriteAttributeString("PersonFirstname", person.Vorname);
            writer.WriteAttributeString("PersonSearchname", person.Suchname);
            writer.WriteEndElement(); // DefaultCast
        }

        /// <summary>
        /// Position is the caller's index: BesSort from role entries, 1 from team entries.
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
            writer.WriteEndElement(); // Cast
        }

        /// <summary>
        /// Collects the unlocked persons, dropping those with PersNrNULL, and writes the Role only
        /// if any remain. Three unlocked persons of which one has PersNrNULL give one Role with two
        /// DefaultCast elements, AlternateNo 0 and 1.
        /// </summary>
        private static void WriteBasicCastAll(XmlWriter writer, ts_DataBesetzungStdSoli pr)
        {
            List<ts_DataPersonal> persons = pr.GetUnLockedPersons()
                                              .Select(p => p.Item2)
                                              .Where(person => person.PersNr != ts_evt.PersNrNULL)
                                              .ToList();

            if (persons.Count > 0)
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
                    writer.WriteAttributeString("RoleCategory", pr.BesetzungStd.RoleCategory.Name);

                for (int i = 0; i < persons.Count; i++)
                    WriteBasicCast(writer, persons[i], pr, i);

                writer.WriteEndElement(); // Role
            }
        }

        /// <summary>
        /// Loads activities of all base categories in the period, leaving out canceled and locked
        /// ones. Subscriptions, details, press texts and productions are loaded on the collection
        /// before it is returned.
        /// </summary>
        private static ts_DataAuff_C GetActivityData(Zeitraum period)
        {
            var data = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period)
                                                                    {
                                                                        BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.All,
                                                                        WithCanceled = false,
                                                                        WithLocked = false
                                                                    });

            data.LoadAbo();
            data.LoadAuffDetails();
            data.LoadPressetext();
            data.LoadStuecke(true);

            return data;
        }

        /// <summary>
        /// Creates the target folder first so XmlWriter.Create does not fail on a missing
        /// directory; Create overwrites an existing file. The settings indent with four spaces and
        /// keep the default UTF-8 encoding and XML declaration. The caller owns and disposes the
        /// writer.
        /// </summary>
        private static XmlWriter GetNewWriter(string fileName)
        {
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));
            var settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "    ",
            };

            return XmlWriter.Create(fileName, settings);
        }

        #region jalbeno exportformat
        /// <summary>
        /// Describes the file type offered by this export: extension "xml", a resource-based file
        /// filter, ID 1 and a description. WriteExportFile writes nothing and returns null, and the
        /// progress bar setter ignores its value.
        /// </summary>
        private class JalbenoExportFileFormat : ITS_ExportTyp
        {
            public List<string> WriteExportFile(DataSet ds, string exportpath)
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

            public ProgressBar setProzessBar { set { } }

            public int ID
            {
                get { return 1; }
            }

            public string Description
            {
                get { return "Jalbeno XML Format"; }
            }
        }

        /// <summary>
        /// A new format instance is created on each read.
        /// </summary>
        public override ITS_ExportTyp[] SupportedExportFormats
        {
            get
            {
                return new ITS_ExportTyp[] { new JalbenoExportFileFormat() };
            }
        }
        #endregion


    }
}
