/*
 * Writes one indented XML file per export run, holding the export settings, the productions in the
 * export period and the performances in that period with their stage, event type, booking, price,
 * subscription and cast data. DoExport opens a single writer, writes the root element, and then
 * calls WriteSettings, WriteProductions and WriteActivities in that order, each appending its own
 * section to that writer. GetProductionsData and GetActivityData build filtered collections
 * through the data layer and run their detail loads before the writers walk them. Progress is
 * reported per item and restarts at zero for each of the two sections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.FlexExport;
using Jalbeno.Export.Forms;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Export.Eventim
{
    /// <summary>
    /// Activity export provider whose output file is written entirely by DoExport. The format
    /// descriptor it returns from SupportedExportFormats only supplies the metadata for that file.
    /// </summary>
    [ExportPage(typeof(ctrlFtpSettings), 10)]
    [ExportPage(typeof(ctrlGeneralSettings), 0)]
    public class EventimExport : ActivityExportBase
    {
        [LocalizationRequired(false)]
        public override string Name
        {
            get
            {
                return "Eventim";
            }
        }

        public override string Version
        {
            get
            {
                return "1.0";
            }
        }

        public override string Revision
        {
            get
            {
                return "2";
            }
        }
        public override ExportResult DoExport(DataClasses.Plan.ts_DataPlanExport settings)
        {
            // The file name comes from the export plan's Bezeichnung, so a plan named "Season"
            // writes "Season.xml" inside the resolved export path. XmlWriter.Create replaces any
            // existing file with that name.
            var fileName = Path.Combine(settings.GetResolvedExportPath(), $"{settings.Bezeichnung}.xml");
            // Disposing the writer at the end of the using block flushes and closes the file. The
            // result is returned only after that, so the listed file is complete.
            using (var writer = GetNewWriter(fileName))
            {
                // The comment goes before the root element, so the file has a single root
                // "Jalbeno" followed by settings, productions and performances in that order.
                writer.WriteComment("Export by Jalbeno, Provider " +  FullName + "." + Revision);
                writer.WriteStartElement("Jalbeno");
                writer.WriteAttributeString("Format", Name);
                writer.WriteAttributeString("Version", Version);
                // The "s" format gives local time as yyyy-MM-ddTHH:mm:ss with no time zone offset.
                writer.WriteAttributeString("CreatedOn", DateTime.Now.ToString("s"));
                writer.WriteAttributeString("CreatedBy", DataClasses.Global.ts_evt.Security.User.FullUserName);
                WriteSettings(writer, settings);
                // Productions are filtered by the export period only. Performances also receive
                // the separate cast period, which limits which cast entries are written.
                WriteProductions(writer,settings.ExportPeriod);
                WriteActivities(writer, settings.ExportPeriod, settings.CastExportPeriod);
                writer.WriteEndElement();
            }
            // The result always lists exactly one file.
            return new ExportResult { ExportedFiles = new[] { fileName } };
        }

        /// <summary>
        /// Writes both period bounds as date-only values. Any time part of the period is dropped.
        /// </summary>
        private static void WriteSettings(XmlWriter writer, DataClasses.Plan.ts_DataPlanExport settings)
        {
            writer.WriteStartElement("Exportsettings");
            writer.WriteElementString("Start-Date", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
            writer.WriteElementString("End-Date", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));
            writer.WriteEndElement();
        }

        private void WriteProductions(XmlWriter writer, Zeitraum period)
        {
            var productions = GetProductionsData(period);
            var reported = 0;
            var total = productions.Count;
            // Reports 0 of total before the first item. The pre-increment inside the loop then
            // makes the last item report total of total.
            ReportProgress(reported, total);
            writer.WriteStartElement("Productions");

            foreach (var production in productions)
            {
                ReportProgress(++reported, total);
                writer.WriteStartElement("Production");
                writer.WriteAttributeString("ProductionId", production.SNr.ToString());
                writer.WriteAttributeString("Titel", production.Originaltitel);
                writer.WriteElementStringIfNotEmpty("CostUnitNo", production.CostUnit);
                writer.WriteElementStringIfNotEmpty("Language", production.LanguageCode);
                writer.WriteStartElement("Genre");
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
                // Uses the same sortable "s" format as CreatedOn.
                writer.WriteElementStringIfNotEmpty("ModifiedOn", production.LastModified.ToString("s"));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Builds the production collection for the period and runs LoadStueckeDetails before
        /// handing it back. WriteProductions then reads Genre, composer and the seven text fields
        /// from every item.
        /// </summary>
        private static ts_DataStueck_C GetProductionsData(Zeitraum period)
        {
            var productions = new ts_DataStueck_C(DataClasses.Global.ts_evt.aktConnection,new ProductionFilter{Period = period});
            productions.LoadStueckeDetails();
            return productions;
        }

        /// <summary>
        /// Writes one Performance element per activity. The cast list and the free-text Infos block
        /// are filtered by castPeriod, while the activities themselves come from period.
        /// </summary>
        private void WriteActivities(XmlWriter writer, Zeitraum period, Zeitraum castPeriod)
        {
            var activities = GetActivityData(period);
            var reported = 0;
            var total = activities.Count();
            ReportProgress(reported, total);
            writer.WriteStartElement("Performances");

            foreach (var activity in activities)
            {
                ReportProgress(++reported, total);
                writer.WriteStartElement("Performance");
                writer.WriteAttributeString("PerformanceId", activity.AuffNr.ToString());
                writer.WriteAttributeString("Date", activity.Datum.ToString("yyyy-MM-dd"));
                writer.WriteAttributeString("Start-Time", activity.Start.Time().ToString("HH:mm:ss"));
                writer.WriteAttributeString("End-Time", activity.End.Time().ToString("HH:mm:ss"));
                writer.WriteAttributeString("Titel", activity.OriginalTitel);
                if (activity.ExterneSpielplanID != null)
                {
                    // Written only when an external schedule ID is set. It is formatted with the
                    // invariant culture so the number does not change with the user's locale.
                    writer.WriteAttributeString("ExternalPerformanceId", activity.ExterneSpielplanID.Value.ToString(CultureInfo.InvariantCulture));
                }
                if (activity.AuffDetails != null)
                {
                    // bool.ToString() yields "True" or "False". Lower-casing turns these into the
                    // XML boolean forms "true" and "false", the same as every other flag in this
                    // file.
                    writer.WriteAttributeString("IsBookable", activity.AuffDetails.IsBookable.ToString().ToLower());
                    writer.WriteAttributeString("IsPublished", activity.AuffDetails.IsPublished.ToString().ToLower());
                }
                else
                {
                    // Without a details record, the performance is reported as neither bookable
                    // nor published.
                    writer.WriteAttributeString("IsBookable", false.ToString().ToLower());
                    writer.WriteAttributeString("IsPublished", false.ToString().ToLower());
                }
                writer.WriteElementStringIfNotEmpty("ProductionId",activity.Snr.ToString());
                writer.WriteStartElement("Stage");
                writer.WriteAttributeString("StageId", activity.ZrNr.ToString());
                writer.WriteAttributeString("StageName", activity.Buehne.Name);
                writer.WriteEndElement();
                writer.WriteElementStringIfNotEmpty("PlanningStatus", activity.Status.ToString());
                writer.WriteStartElement("EventType");
                writer.WriteAttributeString("EventTypeId", activity.AuffTNr.ToString());
                writer.WriteAttributeString("EventTypeName", activity.AuffTyp.Name);
                writer.WriteElementStringIfNotEmpty("EventTypePublishName", activity.AuffTyp.PrintName);
                // "true" only when the event type's category is Production. This same test decides
                // below whether production texts can fill Infos.
                writer.WriteElementStringIfNotEmpty("IsPerformance",(activity.AuffTyp.Category==ts_Category.Production).ToString().ToLower());
                writer.WriteEndElement();

                // BookingStatus needs both the details record and its VKStatus, because it reads
                // VKStatus.VKStatusBez.
                if (activity.AuffDetails != null && activity.AuffDetails.VKStatus != null)
                {
                    writer.WriteStartElement("BookingStatus");
                    writer.WriteAttributeString("BookingStatusId", activity.AuffDetails.VKStatusID.ToString());
                    writer.WriteAttributeString("BookingStatusName", activity.AuffDetails.VKStatus.VKStatusBez);
                    writer.WriteEndElement();
                }

                if (activity.EffectivPriceCategory != null)
                {
                    writer.WriteStartElement("PriceCategory");
                    writer.WriteAttributeString("PriceCategoryId", activity.EffectivPriceCategory.PreisNr.ToString());
                    writer.WriteAttributeString("PriceCategoryCode", activity.EffectivPriceCategory.ShortName);
                    writer.WriteEndElement();
                }
                if (activity.Subscriptions.Count>0)
                {
                    writer.WriteStartElement("Subscriptions");
                    // Gives all subscription names in one attribute, for example "A, B" for two
                    // subscriptions. One child element per subscription follows.
                    writer.WriteAttributeString("SubscriptionNames", activity.Subscriptions.JoinToString(", ", aa => aa.Subscription.Bez));
                    foreach (var subscription in activity.Subscriptions)
                    {
                        writer.WriteStartElement("Subscription");
                        writer.WriteAttributeString("SubscriptionId", subscription.zuAboNr.ToString());
                        writer.WriteAttributeString("SubscriptionName", subscription.Subscription.Bez);
                        writer.WriteEndElement();
                    }                    
                    writer.WriteEndElement();
                }

                // Collects the text for the Infos element. Press text is used when it exists and
                // is not flagged NotInPress. Otherwise, only for Production-category events, the
                // production's composer and texts are used. In both cases one "role: person" line
                // per written cast entry is appended after them.
                var infos = new StringBuilder();

                if (activity.Pressetext != null && !activity.Pressetext.NotInPress)
                {
                    var p = activity.Pressetext;
                    infos.AppendLineIfNotEmpty(p.Komponist)
                        .AppendLineIfNotEmpty(p.L10)
                        .AppendLineIfNotEmpty(p.L20)
                        .AppendLineIfNotEmpty(p.L30)
                        .AppendLineIfNotEmpty(p.L40)
                        .AppendLineIfNotEmpty(p.L50)
                        .AppendLineIfNotEmpty(p.L60)
                        .AppendLineIfNotEmpty(p.L70);
                }
                else if(activity.AuffTyp.Category==ts_Category.Production)
                {
                    var st = activity.Stueck;
                    infos.AppendLineIfNotEmpty(st.Komponist)
                        .AppendLineIfNotEmpty(st.L10)
                        .AppendLineIfNotEmpty(st.L20)
                        .AppendLineIfNotEmpty(st.L30)
                        .AppendLineIfNotEmpty(st.L40)
                        .AppendLineIfNotEmpty(st.L50)
                        .AppendLineIfNotEmpty(st.L60)
                        .AppendLineIfNotEmpty(st.L70);
                }

                var cast = activity.GetCast();
                writer.WriteStartElement("Castlist");
                // Only cast entries that are published, not locked (Gesperrt) and dated inside
                // castPeriod are used. They are ordered by Pos, so the Ordernumber values ascend
                // in the output.
                foreach (var castitem in cast.Where(aa => aa.Publish && !aa.Gesperrt && castPeriod.ContainsDate(aa.Datum, false)).OrderBy(n=>n.Pos))
                {
                    WriteCast(writer, castitem);
                    // This line is added to Infos even when WriteCast writes no element for the
                    // entry. If Person is null, the text after the colon is empty.
                    infos.AppendLine($"{castitem.Rolle}: {castitem.Person?.ToString("R")}");
                }
                writer.WriteEndElement();
                // The text holds one line per appended value, each ended by a newline.
                writer.WriteElementStringIfNotEmpty("Infos", infos.ToString());
                writer.WriteElementStringIfNotEmpty("ModifiedOn", activity.LastModified.ToString("s"));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes nothing for entries that lack a role or a person, because the attributes below
        /// read from both. For example, a role whose StdVst is eInVst.Int gets
        /// IsProductionTeam="true".
        /// </summary>
        private static void WriteCast(XmlWriter writer, ts_DataBesetzung cast)
        {
            if (cast.Role == null || cast.Person == null)
            {
                return;
            }
            writer.WriteStartElement("Cast");
            writer.WriteAttributeString("Role", cast.Role.RoleExport);
            writer.WriteAttributeString("IsStarRole", cast.Role.IsStarRole.ToString().ToLower());
            writer.WriteAttributeString("IsProductionTeam", (cast.Role.StdVst == eInVst.Int).ToString().ToLower());
            writer.WriteAttributeString("IsActor", (cast.Role.RolleLtgD.Leitungsgruppe == ts_DataRolleLeitung.RollenBereich.Akteure).ToString().ToLower());
            writer.WriteAttributeString("Ordernumber", cast.Pos.ToString());
            writer.WriteAttributeString("Name", cast.Person.Nachname);
            writer.WriteAttributeString("Firstname", cast.Person.Vorname);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Selects unlocked, non-canceled activities in the period whose base category matches any
        /// of the OR-combined flags. Subscriptions, details, press text, productions and cast are
        /// loaded before returning, because WriteActivities reads Subscriptions, AuffDetails,
        /// Pressetext, Stueck and GetCast for each activity.
        /// </summary>
        private static ts_DataAuff_C GetActivityData(Zeitraum period)
        {
            var activities = new ts_DataAuff_C(DataClasses.Global.ts_evt.aktConnection,
                              new ActivityFilter(period)
                                  { 
                                    WithLocked = false,
                                    WithCanceled = false,
                                    BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.OwnProduction 
                                                           | ts_DataAuffTyp_C.ts_BaseCategorys.Meetup 
                                                           | ts_DataAuffTyp_C.ts_BaseCategorys.External 
                                                           | ts_DataAuffTyp_C.ts_BaseCategorys.Leerprobe 
                                                           | ts_DataAuffTyp_C.ts_BaseCategorys.Warm_up 
                                                           | ts_DataAuffTyp_C.ts_BaseCategorys.Bildungsanlass
                                                           | ts_DataAuffTyp_C.ts_BaseCategorys.Festival
                                                           | ts_DataAuffTyp_C.ts_BaseCategorys.ovv 
                                                           | ts_DataAuffTyp_C.ts_BaseCategorys.Second_hand});
            activities.LoadAbo();
            activities.LoadAuffDetails();
            activities.LoadPressetext();
            activities.LoadStuecke(true);
            activities.LoadBesetzungRapport(true, false);
            return activities;
        }

        private static XmlWriter GetNewWriter(string fileName)
        {
            // The folder is created first because XmlWriter.Create fails when the target directory
            // does not exist.
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));
            return XmlWriter.Create(fileName,new XmlWriterSettings
                {Indent = true, IndentChars = "    "});
        }

        /// <summary>
        /// A new descriptor array is created on every access.
        /// </summary>
        public override ITS_ExportTyp[] SupportedExportFormats => new ITS_ExportTyp[] { new EventimExportFileFormat() };

        /// <summary>
        /// Describes the single XML format offered by this provider: extension "xml", ID 1, and its
        /// filter and description texts from the string resources.
        /// </summary>
        private class EventimExportFileFormat : ITS_ExportTyp
        {
            public List<string> WriteExportFile(DataSet ds, string exportpath)
            {
                return null;
            }

            public string FileExtention => "xml";

            public string FileFilter => StringResources.EventimExportFileFormat_FileFilter;
            
            public ProgressBar setProzessBar { set { } }

            public int ID => 1;

            public string Description => StringResources.EventimExportFileFormat_Description;
        }
    }
}
