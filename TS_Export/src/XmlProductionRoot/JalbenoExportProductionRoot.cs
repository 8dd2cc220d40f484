/*
 * Writes one indented XML file describing the productions and performances in a planning period.
 * DoExport builds the file path, opens the writer and writes a root element carrying format
 * metadata, then the export settings, then the productions. Activity data is loaded once by
 * GetActivityData for the export period. The production list comes from that same collection, and
 * each production then picks its own performances from it by matching Snr to SNr. Casts are
 * filtered again by the separate cast period, and every method closes each element it opens so the
 * nesting stays balanced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.Forms;
using Jalbeno.Export.FlexExport;
using Jalbeno.Export.Properties;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.XmlProductionRoot {
    [ExportPage(typeof (ctrlGeneralSettings), 0)]
    [ExportPage(typeof (ctrlFtpSettings), 10)]
    public class JalbenoExportProductionRoot : ActivityExportBase {
        [LocalizationRequired(false)]
        public override string Name {
            get { return "Jalbeno XML"; }
        }

        public override string Version {
            get { return "1.1"; }
        }

        public override string Revision {
            get { return "2"; }
        }

        public override bool IsObsolete {
            get { return true; }
        }

        public override ExportResult DoExport(ts_DataPlanExport settings) {
            // The file name is Bezeichnung plus ".xml" inside the resolved export folder, so a
            // Bezeichnung of "Spielplan" gives "<folder>/Spielplan.xml".
            var exportFilePath = Path.Combine(settings.GetResolvedExportPath(), settings.Bezeichnung + ".xml");
            // Disposing the writer at the end of the using block flushes and closes the file, so
            // the path returned below points to a finished document.
            using (var writer = GetNewWriter(exportFilePath)) {
                // Create xml document
                writer.WriteComment("Export by Jalbeno, Provider " + FullName + "." + Revision);
                writer.WriteStartElement("Jalbeno");
                writer.WriteAttributeString("Format", Name);
                writer.WriteAttributeString("Version", Version);
                // The "s" format gives a sortable yyyy-MM-ddTHH:mm:ss local time with no time zone
                // offset.
                writer.WriteAttributeString("CreatedOn", DateTime.Now.ToString("s"));
                writer.WriteAttributeString("CreatedBy", ts_evt.Security.User.FullUserName);

                WriteSettings(writer, settings);
                // Activities must be loaded before productions are written, because the production
                // list and each production's performances both come from this collection.
                var activities = GetActivityData(settings.ExportPeriod);
                // The whole activity collection is passed along, and each production filters it
                // down to its own performances.
                WriteProductions(writer, activities.LoadStuecke(true), activities, settings);

                writer.WriteEndElement();
            }
            return new ExportResult {
                ExportedFiles = new[] {exportFilePath}
            };
        }

        /// <summary>Schreibt die Exporteinstellungen in das XML-Dokument</summary>
        private static void WriteSettings(XmlWriter writer, ts_DataPlanExport settings) {
            writer.WriteStartElement("Exportsettings");
            // Only the calendar day of the period bounds is exported, so any time part of Start
            // and End is dropped.
            writer.WriteElementString("Start-Date", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
            writer.WriteElementString("End-Date", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));
            writer.WriteEndElement();
        }

        /// <summary>Schreibt die Produktionen ins XML</summary>
        private void WriteProductions(XmlWriter writer,
            ts_DataStueck_C productions,
            IEnumerable<ts_DataAuff> activities,
            ts_DataPlanExport settings) {
            // The count is taken once up front so progress can be reported as i of count.
            var count = productions.Count;
            var i = 0;
            // Progress starts at 0 and is pre-incremented per production, so 3 productions report
            // 0, 1, 2 and 3.
            ReportProgress(i, count, null);
            writer.WriteStartElement("Productions");
            foreach (var production in productions) {
                ReportProgress(++i, count, null);

                writer.WriteStartElement("Production");
                // SNr is the key that links this production to its performances further down.
                writer.WriteAttributeString("ProductionId", production.SNr.ToString());
                writer.WriteAttributeString("Titel", production.Originaltitel);
                writer.WriteElementStringIfNotEmpty("Language", production.Language);
                writer.WriteStartElement("Genre");
                // Genre is read without a null check, so each exported production needs a Genre.
                writer.WriteAttributeString("GenreId", production.Genre.TypID.ToString());
                writer.WriteAttributeString("GenreName", production.Genre.Name);
                writer.WriteEndElement();
                writer.WriteElementStringIfNotEmpty("Writer", production.Komponist);
                writer.WriteElementStringIfNotEmpty("Text1", production.L10);
                writer.WriteElementStringIfNotEmpty("Text2", production.L20);
                writer.WriteElementStringIfNotEmpty("Text3", production.L30);
                writer.WriteElementStringIfNotEmpty("Text4", production.L40);
                writer.WriteElementStringIfNotEmpty("Text5", production.L50);
                writer.WriteElementStringIfNotEmpty("Text6", production.L60);
                writer.WriteElementStringIfNotEmpty("Text7", production.L70);
                writer.WriteStartElement("Seasons");
                // Only seasons whose period overlaps the export period are listed, and the Seasons
                // element is still written, empty, when none match.
                foreach (var season in production.Seasons.Where(n => n.Period.OverlapsWith(settings.ExportPeriod))) {
                    writer.WriteStartElement("Season");
                    writer.WriteAttributeString("SeasonName", season.Name);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteElementStringIfNotEmpty("ModifiedOn", production.LastModified.ToString("s"));

                // Each production re-scans the full activity list for entries whose Snr matches,
                // and casts are limited by CastExportPeriod rather than the export period.
                WriteActivities(
                    writer,
                    activities.Where(n => n.Snr == production.SNr),
                    settings.CastExportPeriod);

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>Schreibt die Vorstellungen der Produktionen ins XML</summary>
        private void WriteActivities(XmlWriter writer, IEnumerable<ts_DataAuff> activities, Zeitraum castPeriod) {
            ts_DataPressetext presstext;
            IEnumerable<ts_DataBesetzung> casts;

            writer.WriteStartElement("Performances");
            foreach (var activity in activities) {
                writer.WriteStartElement("Performance");
                writer.WriteAttributeString("PerformanceId", activity.AuffNr.ToString());
                writer.WriteAttributeString("Date", activity.Datum.ToString("yyyy-MM-dd"));
                // Date comes from Datum, while Start and End are reduced to their time of day, so
                // a performance past midnight shows an End-Time earlier than its Start-Time.
                writer.WriteAttributeString("Start-Time", activity.Start.Time().ToString("HH:mm:ss"));
                writer.WriteAttributeString("End-Time", activity.End.Time().ToString("HH:mm:ss"));
                writer.WriteAttributeString("Titel", activity.OriginalTitel);
                writer.WriteAttributeString("PlanningStatus", activity.Status.ToString());
                // When AuffDetails is missing, both flags are written as "false", so the
                // attributes are present on every Performance; ToLower turns "True"/"False" into
                // XML-style lowercase booleans.
                if (activity.AuffDetails != null) {
                    writer.WriteAttributeString("IsBookable", activity.AuffDetails.IsBookable.ToString().ToLower());
                    writer.WriteAttributeString("IsPublished", activity.AuffDetails.IsPublished.ToString().ToLower());
                }
                else {
                    writer.WriteAttributeString("IsBookable", false.ToString().ToLower());
                    writer.WriteAttributeString("IsPublished", false.ToString().ToLower());
                }
                writer.WriteStartElement("Stage");
                writer.WriteAttributeString("StageId", activity.ZrNr.ToString());
                // Buehne is read without a null check, so each activity needs a loaded stage.
                writer.WriteAttributeString("StageName", activity.Buehne.Name);
                writer.WriteEndElement();
                // BookingStatus is left out entirely when there are no details or no VKStatus,
                // rather than being written empty.
                if (activity.AuffDetails != null && activity.AuffDetails.VKStatus != null) {
                    writer.WriteStartElement("BookingStatus");
                    writer.WriteAttributeString("BookingStatusId", activity.AuffDetails.VKStatusID.ToString());
                    writer.WriteAttributeString("BookingStatusName", activity.AuffDetails.VKStatus.VKStatusBez);
                    writer.WriteEndElement();
                }
                writer.WriteStartElement("EventType");
                writer.WriteAttributeString("EventTypeId", activity.AuffTNr.ToString());
                writer.WriteAttributeString("EventTypeName", activity.AuffTyp.Name);
                writer.WriteAttributeString("EventTypePublishName", activity.AuffTyp.PrintName);
                // IsPerformance is true only when the activity type's category equals
                // ts_Category.Vorstellung; any other category gives "false".
                writer.WriteAttributeString("IsPerformance", (activity.AuffTyp.Category == ts_Category.Vorstellung).ToString().ToLower());
                writer.WriteEndElement();

                // No PriceCategory element is written when the activity has no effective price
                // category.
                if (activity.EffectivPriceCategory != null) {
                    writer.WriteStartElement("PriceCategory");
                    writer.WriteAttributeString(
                        "PriceCategoryId",
                        activity.EffectivPriceCategory.PreisNr.ToString());
                    writer.WriteAttributeString(
                        "PriceCategoryCode",
                        activity.EffectivPriceCategory.ShortName);
                    writer.WriteEndElement();
                }
                // Unlike Casts below, the Subscriptions wrapper appears only when at least one
                // subscription exists.
                if (activity.Subscriptions.Any()) {
                    writer.WriteStartElement("Subscriptions");
                    foreach (var subscription in activity.Subscriptions) {
                        writer.WriteStartElement("Subscription");
                        writer.WriteAttributeString("SubscriptionId", subscription.zuAboNr.ToString());
                        writer.WriteAttributeString("SubscriptionName", subscription.Subscription.Bez);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteElementStringIfNotEmpty("Titel", activity.OriginalTitel);
                // The press text fields are skipped when there is no press text or when it is
                // marked NotInPress, and the element-level Titel above is written regardless.
                if (activity.Pressetext != null && !activity.Pressetext.NotInPress) {
                    presstext = activity.Pressetext;
                    writer.WriteElementStringIfNotEmpty("Writer", presstext.Komponist);
                    writer.WriteElementStringIfNotEmpty("Text1", presstext.L10);
                    writer.WriteElementStringIfNotEmpty("Text2", presstext.L20);
                    writer.WriteElementStringIfNotEmpty("Text3", presstext.L30);
                    writer.WriteElementStringIfNotEmpty("Text4", presstext.L40);
                    writer.WriteElementStringIfNotEmpty("Text5", presstext.L50);
                    writer.WriteElementStringIfNotEmpty("Text6", presstext.L60);
                    writer.WriteElementStringIfNotEmpty("Text7", presstext.L70);
                }
                // This nested Production repeats the id and title from the activity's Stueck,
                // which GetActivityData loads with LoadStuecke before writing starts.
                writer.WriteStartElement("Production");
                writer.WriteAttributeString("ProductionId", activity.Snr.ToString());
                writer.WriteAttributeString("Titel", activity.Stueck.Originaltitel);
                casts = activity.GetCast((CastPrintFilter) null);
                writer.WriteStartElement("Casts");
                // Only published cast entries whose Datum falls in the cast period are kept,
                // ordered by Pos; the Casts element is written even if nothing passes, and
                // WriteCast may drop further entries.
                casts.Where(n => n.Publish && castPeriod.ContainsDate(n.Datum, false))
                    .OrderBy(n => n.Pos)
                    .ForEach(n => WriteCast(writer, n));
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteElementStringIfNotEmpty("ModifiedOn", activity.LastModified.ToString("s"));

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>Schreibt die Rollenbesetzung ins XML</summary>
        private void WriteCast(XmlWriter writer, ts_DataBesetzung cast) {
            // Entries without a role or a person are skipped silently, because every attribute
            // below reads from both.
            if (cast.Role == null || cast.Person == null) {
                return;
            }
            // The leading-team data is also required, since LeadingTeamRoleName and IsActor both
            // dereference RolleLtgD.
            if (cast.Role.RolleLtgD == null) {
                return;
            }
            writer.WriteStartElement("Cast");
            writer.WriteAttributeString("RoleName", cast.Role.RoleExport);
            writer.WriteAttributeString("LeadingTeamId", cast.Role.RolleLtgID.ToString());
            writer.WriteAttributeString("LeadingTeamRoleName", cast.Role.RolleLtgD.Rolle);
            writer.WriteAttributeString("IsStarRole", cast.Role.IsStarRole.ToString().ToLower());
            // IsProductionTeam is true only when the role's StdVst is eInVst.Produktion.
            writer.WriteAttributeString("IsProductionTeam", (cast.Role.StdVst == eInVst.Produktion).ToString().ToLower());
            writer.WriteAttributeString(
                "IsActor",
                (cast.Role.RolleLtgD.Leitungsgruppe == ts_DataRolleLeitung.RollenBereich.Schauspiel).ToString()
                    .ToLower());
            writer.WriteAttributeString("Ordernumber", cast.Pos.ToString());
            writer.WriteAttributeString("ArtistId", cast.PersNr.ToString());
            // DataAnrede is read without a null check, so each exported person needs a salutation
            // record.
            writer.WriteAttributeString("Salutation", cast.Person.DataAnrede.Name);
            writer.WriteAttributeString("Name", cast.Person.Nachname);
            writer.WriteAttributeString("Firstname", cast.Person.Vorname);
            writer.WriteEndElement();
        }

        /// <summary>Holt die benötigen Aktivitäten-Objekte anhand des Zeitraums aus der Datenbank</summary>
        private static ts_DataAuff_C GetActivityData(Zeitraum period) {
            // The base categories are OR-combined as flags into one filter value, so activities of
            // any listed category are selected.
            const ts_DataAuffTyp_C.ts_BaseCategorys categories =
                (ts_DataAuffTyp_C.ts_BaseCategorys.Andere | ts_DataAuffTyp_C.ts_BaseCategorys.Gast
                 | ts_DataAuffTyp_C.ts_BaseCategorys.Halle1Produktion
                 | ts_DataAuffTyp_C.ts_BaseCategorys.Hauz
                 | ts_DataAuffTyp_C.ts_BaseCategorys.Hauzvorproduktion
                 | ts_DataAuffTyp_C.ts_BaseCategorys.Nachproduktion
                 | ts_DataAuffTyp_C.ts_BaseCategorys.Probe
                 | ts_DataAuffTyp_C.ts_BaseCategorys.VorstellungenIntern
                 | ts_DataAuffTyp_C.ts_BaseCategorys.VorstellungenOffen
                 | ts_DataAuffTyp_C.ts_BaseCategorys.Vorstellung);
            // The filter covers the given period and leaves out canceled and locked activities, so
            // neither kind reaches the XML.
            var dataAuff_C = new ts_DataAuff_C(
                ts_evt.aktConnection,
                new ActivityFilter(period) {
                    BaseCategorys = categories,
                    WithCanceled = false,
                    WithLocked = false
                });
            // Related data is bulk-loaded here, before any writing, because the writer methods
            // read subscriptions, details, press text, productions and casts from each activity.
            dataAuff_C.LoadAbo();
            dataAuff_C.LoadAuffDetails();
            dataAuff_C.LoadPressetext();
            dataAuff_C.LoadStuecke(true);
            dataAuff_C.LoadBesetzungRapport(true, false);
            return dataAuff_C;
        }

        /// <summary>Erzeugt ein XmlWriter-Objekt</summary>
        private static XmlWriter GetNewWriter(string fileName) {
            // The target folder is created first so that XmlWriter.Create does not fail on a
            // missing directory.
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));
            // Four-space indentation is used; XmlWriter.Create writes UTF-8 by default since no
            // encoding is set.
            var settings = new XmlWriterSettings {Indent = true, IndentChars = "    "};
            return XmlWriter.Create(fileName, settings);
        }

        /// <summary>
        /// A new array with the single XML file format is built on each read.
        /// </summary>
        public override ITS_ExportTyp[] SupportedExportFormats {
            get {
                return new ITS_ExportTyp[] {new JalbenoExportFileFormat()};
            }
        }

        private class JalbenoExportFileFormat : ITS_ExportTyp {
            /// <summary>Schreibt eine oder mehrere Exportdateien und liefert die Namen der jeweiligen Dateien
            /// zurück</summary>
            public List<string> WriteExportFile(DataSet ds, string exportpath) {
                return null;
            }

            /// <summary>Liefert die Dateiendung (excl. Punkt)</summary>
            public string FileExtention {
                // The extension is returned without the leading dot.
                get { return "xml"; }
            }

            public string FileFilter {
                get { return Resources.JalbenoExportFileFormat_FileFilter; }
            }

            public System.Windows.Forms.ProgressBar setProzessBar {
                set { }
            }

            public int ID {
                get { return 1; }
            }

            public string Description {
                get { return "Jalbeno XML Format"; }
            }
        }
    }
}
