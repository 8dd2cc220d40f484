/*
 * Writes one indented XML file for an export setting's period, holding productions, performances
 * with their cast, and the artists in that cast, all under a single Jalbeno root element. DoExport
 * opens the writer and then writes settings, productions, performances and artists in that fixed
 * order. The m_persIds set is recreated for each export, filled by WriteCast while performances
 * are written and then read by WritePersons, so WritePersons has to run after WriteActivities.
 * Progress is reported through the base class once per production and once per activity, and the
 * result lists the single file that was written.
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
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.Xml
{
    /// <summary>
    /// Provider named "Jalbeno", version 1.0 revision 2, reporting itself as obsolete; it offers
    /// one file format, but all of the writing happens in DoExport and not in that format.
    /// </summary>
    [ExportPage(typeof(ctrlGeneralSettings), 0)]
    [ExportPage(typeof(ctrlFtpSettings), 10)]
    public class JalbenoExport : ActivityExportBase
    {
        /// <summary>
        /// Format descriptor with extension xml, ID 1 and a dialog filter string; it holds no
        /// state, ignores any progress bar assigned to it, and its WriteExportFile returns null
        /// because the file is produced by DoExport.
        /// </summary>
        private class JalbenoExportFileFormat : ITS_ExportTyp
        {
            public ProgressBar setProzessBar
            {
                set
                {
                }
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
                    return "Jalbeno XML Datei|*.xml";
                }
            }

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
                    return "Jalbeno Format";
                }
            }

            public List<string> WriteExportFile(DataSet ds, string exportpath)
            {
                return null;
            }
        }

        /// <summary>
        /// Person numbers of every cast entry written during the current export; DoExport resets
        /// it, WriteCast adds to it and WritePersons enumerates it, so each artist is written once
        /// however many roles they have.
        /// </summary>
        private HashSet<int> m_persIds;

        [global::Jalbeno.Framework.Annotations.LocalizationRequired(false)]
        public override string Name
        {
            get
            {
                return "Jalbeno";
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

        public override bool IsObsolete
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Each access builds a new array holding one new format object.
        /// </summary>
        public override ITS_ExportTyp[] SupportedExportFormats
        {
            get
            {
                return new ITS_ExportTyp[]
                {
                    new JalbenoExportFileFormat()
                };
            }
        }

        /// <summary>
        /// The output path is the resolved export path plus Bezeichnung and ".xml", so a
        /// Bezeichnung of "Plan" gives Plan.xml in that folder. All writing happens inside the
        /// using block, and disposing the writer closes the file before the result naming that path
        /// is returned. An exception in any step propagates out, and no result is returned.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            string text = Path.Combine(settings.GetResolvedExportPath(), settings.Bezeichnung + ".xml");
            using (XmlWriter writer = JalbenoExport.GetNewWriter(text))
            {
                // Reset before any cast is written, so artists from an earlier run on the same
                // instance are not listed again.
                this.m_persIds = new HashSet<int>();
                // This comment goes before the root element, which XML permits.
                writer.WriteComment("Export by Jalbeno, Provider " + this.FullName + "." + this.Revision);
                writer.WriteStartElement("Jalbeno");
                writer.WriteAttributeString("Format", this.Name);
                writer.WriteAttributeString("Version", this.Version);
                // Local time with minute precision in the pattern yyyy-MM-dd HH:mm.
                writer.WriteAttributeString("CreatedAt", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                writer.WriteAttributeString("CreatedBy", ts_evt.Security.User.FullUserName);
                JalbenoExport.WriteSettings(writer, settings);
                // Activities are selected by ExportPeriod, while cast entries are filtered later
                // by the separate CastExportPeriod.
                ts_DataAuff_C activityData = JalbenoExport.GetActivityData(settings.ExportPeriod);
                // The production list is taken from the loaded activity collection rather than
                // from a query of its own.
                this.WriteProductions(writer, activityData.LoadStuecke(true));
                this.WriteActivities(writer, activityData, settings.CastExportPeriod);
                // Must come after WriteActivities, because the artist list is exactly the set that
                // WriteCast filled.
                this.WritePersons(writer);
                writer.WriteEndElement();
            }
            return new ExportResult
            {
                ExportedFiles = new string[]
				{
					text
				}
            };
        }

        /// <summary>
        /// Writes only the start and end dates of the export period, as child elements in
        /// yyyy-MM-dd form.
        /// </summary>
        private static void WriteSettings(XmlWriter writer, ts_DataPlanExport settings)
        {
            writer.WriteStartElement("Exportsettings");
            writer.WriteElementString("Start-Date", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
            writer.WriteElementString("End-Date", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reports progress once before the loop with position 0 and then once per production with
        /// the incremented position, so 3 productions give calls at 0, 1, 2 and 3 of 3. IDs are
        /// formatted with the invariant culture, so their text does not depend on the thread
        /// culture.
        /// </summary>
        private void WriteProductions(XmlWriter writer, ts_DataStueck_C productions)
        {
            int count = productions.Count;
            int position = 0;
            base.ReportProgress(position, count, null);
            writer.WriteStartElement("Productions");
            foreach (ts_DataStueck production in productions)
            {
                base.ReportProgress(++position, count, null);
                writer.WriteStartElement("Production");
                writer.WriteAttributeString("ProductionId", production.SNr.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Titel", production.Originaltitel);
                writer.WriteElementStringIfNotEmpty("Language", production.Language);
                // Genre is written as its own element, with the genre's ID and name as attributes.
                writer.WriteStartElement("Genre");
                writer.WriteAttributeString("GenreId", production.Genre.TypID.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("GenreName", production.Genre.Name);
                writer.WriteEndElement();
                writer.WriteElementStringIfNotEmpty("Writer", production.Komponist);
                writer.WriteElementStringIfNotEmpty("Text1", production.L10);
                writer.WriteElementStringIfNotEmpty("Text2", production.L20);
                writer.WriteElementStringIfNotEmpty("Text3", production.L30);
                writer.WriteElementStringIfNotEmpty("Text4", production.L40);
                writer.WriteElementStringIfNotEmpty("Text5", production.L50);
                writer.WriteElementStringIfNotEmpty("Text6", production.L60);
                // ModifiedAt is written only when LastModified is later than the start of
                // ts_DateTime.BaseDatePeriod; values at or before that start are left out.
                if (production.LastModified > ts_DateTime.BaseDatePeriod.Start)
                {
                    writer.WriteElementStringIfNotEmpty("ModifiedAt", production.LastModified.ToString("yyyy-MM-dd HH:mm"));
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Counts the activities first so progress has a total, then walks the collection with an
        /// explicit enumerator and writes one Performance element per activity. Progress follows
        /// the same pattern as for productions: 0 first, then 1 through count.
        /// </summary>
        private void WriteActivities(XmlWriter writer, ts_DataAuff_C activities, Zeitraum castPeriod)
        {
            int count = activities.Count<ts_DataAuff>();
            int position = 0;
            base.ReportProgress(position, count, null);
            writer.WriteStartElement("Performances");
            using (IEnumerator<ts_DataAuff> enumerator = activities.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ts_DataAuff activity = enumerator.Current;
                    base.ReportProgress(++position, count, null);
                    writer.WriteStartElement("Performance");
                    writer.WriteAttributeString("PerformanceId", activity.AuffNr.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Date", activity.Datum.ToString("yyyy-MM-dd"));
                    writer.WriteAttributeString("Start-Time", activity.Start.ToString("HH:mm"));
                    writer.WriteAttributeString("End-Time", activity.End.ToString("HH:mm"));
                    // The ExternalPerformanceId attribute is written only when ExterneSpielplanID
                    // has a value.
                    if (activity.ExterneSpielplanID.HasValue)
                    {
                        writer.WriteAttributeString("ExternalPerformanceId", activity.ExterneSpielplanID.Value.ToString(CultureInfo.InvariantCulture));
                    }
                    // Titel is an attribute here; a press text can add a separate Titel element
                    // further down.
                    writer.WriteAttributeString("Titel", activity.OriginalTitel);
                    writer.WriteElementStringIfNotEmpty("ProductionId", activity.Snr.ToString(CultureInfo.InvariantCulture));
                    writer.WriteStartElement("Stage");
                    writer.WriteAttributeString("StageId", activity.ZrNr.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("StageName", activity.Buehne.Name);
                    writer.WriteEndElement();
                    writer.WriteElementStringIfNotEmpty("PlanningStatus", activity.Status.ToString());
                    writer.WriteStartElement("EventType");
                    writer.WriteAttributeString("EventTypeId", activity.AuffTNr.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("EventTypeName", activity.AuffTyp.Name);
                    writer.WriteElementStringIfNotEmpty("EventTypePublishName", activity.AuffTyp.PrintName);
                    // Written as "True" or "False"; the value is true when the activity type's
                    // category is ts_Category.Vorstellung.
                    writer.WriteElementStringIfNotEmpty("IsPerformance", (activity.AuffTyp.Category == ts_Category.Vorstellung).ToString());
                    writer.WriteEndElement();
                    // The flags are written only when AuffDetails exists, and BookingStatus
                    // additionally requires VKStatus to be non-null.
                    if (activity.AuffDetails != null)
                    {
                        writer.WriteElementStringIfNotEmpty("IsBookable", activity.AuffDetails.IsBookable.ToString());
                        writer.WriteElementStringIfNotEmpty("IsPublished", activity.AuffDetails.IsPublished.ToString());
                        if (activity.AuffDetails.VKStatus != null)
                        {
                            writer.WriteStartElement("BookingStatus");
                            writer.WriteAttributeString("BookingStatusId", activity.AuffDetails.VKStatusID.ToString());
                            writer.WriteAttributeString("BookingStatusName", activity.AuffDetails.VKStatus.VKStatusBez);
                            writer.WriteEndElement();
                        }
                    }
                    // PriceCategory is written only when EffectivPriceCategory is non-null.
                    if (activity.EffectivPriceCategory != null)
                    {
                        writer.WriteStartElement("PriceCategory");
                        writer.WriteAttributeString("PriceCategoryId", activity.EffectivPriceCategory.PreisNr.ToString(CultureInfo.InvariantCulture));
                        writer.WriteAttributeString("PriceCategoryCode", activity.EffectivPriceCategory.ShortName);
                        writer.WriteEndElement();
                    }
                    // With two subscriptions named A and B, SubscriptionNames reads "A, B", and
                    // one Subscription child follows for each, carrying its own ID and name.
                    if (activity.Subscriptions.Count > 0)
                    {
                        writer.WriteStartElement("Subscriptions");
                        writer.WriteAttributeString("SubscriptionNames", activity.Subscriptions.JoinToString(", ", (ts_DataAbo_Auff aa) => aa.Subscription.Bez));
                        foreach (ts_DataAbo_Auff activitySubscription in activity.Subscriptions)
                        {
                            writer.WriteStartElement("Subscription");
                            writer.WriteAttributeString("SubscriptionId", activitySubscription.zuAboNr.ToString(CultureInfo.InvariantCulture));
                            writer.WriteAttributeString("SubscriptionName", activitySubscription.Subscription.Bez);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    // Press text fields go directly inside Performance, and only when a press text
                    // exists and NotInPress is false.
                    if (activity.Pressetext != null && !activity.Pressetext.NotInPress)
                    {
                        ts_DataPressetext pressetext = activity.Pressetext;
                        writer.WriteElementStringIfNotEmpty("Titel", pressetext.Originaltitel);
                        writer.WriteElementStringIfNotEmpty("Writer", pressetext.Komponist);
                        writer.WriteElementStringIfNotEmpty("Text1", pressetext.L10);
                        writer.WriteElementStringIfNotEmpty("Text2", pressetext.L20);
                        writer.WriteElementStringIfNotEmpty("Text3", pressetext.L30);
                        writer.WriteElementStringIfNotEmpty("Text4", pressetext.L40);
                        writer.WriteElementStringIfNotEmpty("Text5", pressetext.L50);
                        writer.WriteElementStringIfNotEmpty("Text6", pressetext.L60);
                    }
                    // Keeps cast entries that have Publish set, have Gesperrt unset and have a
                    // Datum inside castPeriod, then orders them by Pos so Ordernumber values
                    // appear in ascending order.
                    IEnumerable<ts_DataBesetzung> cast = activity.GetCast(null);
                    foreach (ts_DataBesetzung castEntry in from n in cast
                                                          where n.Publish && !n.Gesperrt && castPeriod.ContainsDate(n.Datum, false)
                                                          orderby n.Pos
                                                          select n)
                    {
                        this.WriteCast(writer, castEntry);
                    }
                    if (activity.LastModified > ts_DateTime.BaseDatePeriod.Start)
                    {
                        writer.WriteElementStringIfNotEmpty("ModifiedAt", activity.LastModified.ToString("yyyy-MM-dd HH:mm"));
                    }
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns without writing when Role or Person is null, so that entry adds no artist
        /// either. Otherwise it writes the role flags as True/False text, the order number, the
        /// person number and names, and then records PersNr for the artist list.
        /// </summary>
        private void WriteCast(XmlWriter writer, ts_DataBesetzung cast)
        {
            if (cast.Role == null || cast.Person == null)
            {
                return;
            }
            writer.WriteStartElement("Cast");
            writer.WriteAttributeString("Role", cast.Role.RoleExport);
            writer.WriteAttributeString("LeadingTeamId", cast.Role.RolleLtgID.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("IsStarRole", cast.Role.IsStarRole.ToString());
            // IsProductionTeam is true when StdVst is eInVst.Produktionsstab; IsActor is true when
            // the role's Leitungsgruppe is Darsteller.
            writer.WriteAttributeString("IsProductionTeam", (cast.Role.StdVst == eInVst.Produktionsstab).ToString());
            writer.WriteAttributeString("IsActor", (cast.Role.RolleLtgD.Leitungsgruppe == ts_DataRolleLeitung.RollenBereich.Darsteller).ToString());
            writer.WriteAttributeString("Ordernumber", cast.Pos.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("ArtistId", cast.PersNr.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Name", cast.Person.Nachname);
            writer.WriteAttributeString("Firstname", cast.Person.Vorname);
            // The set holds one entry per person number, so further cast entries for the same
            // person add nothing.
            if (!this.m_persIds.Contains(cast.PersNr))
            {
                this.m_persIds.Add(cast.PersNr);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Queries activities in the period on ts_evt.aktConnection through an ActivityFilter
        /// limited to the five listed base categories, with WithCanceled and WithLocked set to
        /// false. The Load calls run before the collection is returned, so it already holds the
        /// related data the writers read.
        /// </summary>
        private static ts_DataAuff_C GetActivityData(Zeitraum period)
        {
            ts_DataAuff_C ts_DataAuff_C = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period)
            {
                BaseCategorys = (ts_DataAuffTyp_C.ts_BaseCategorys.Veranstaltung | ts_DataAuffTyp_C.ts_BaseCategorys.Probe | ts_DataAuffTyp_C.ts_BaseCategorys.Funktion | ts_DataAuffTyp_C.ts_BaseCategorys.Theater | ts_DataAuffTyp_C.ts_BaseCategorys.Saalveranstaltung),
                WithCanceled = false,
                WithLocked = false
            });
            ts_DataAuff_C.LoadAbo();
            ts_DataAuff_C.LoadAuffDetails();
            ts_DataAuff_C.LoadPressetext();
            ts_DataAuff_C.LoadStuecke(true);
            ts_DataAuff_C.LoadBesetzungRapport(true, false);
            return ts_DataAuff_C;
        }

        /// <summary>
        /// Looks up each collected person number in ts_evt.DataCache and writes one Artist with ID,
        /// first name, last name and a Salutation taken from DataAnrede. Artists appear in the
        /// set's enumeration order, which has no defined sort.
        /// </summary>
        private void WritePersons(XmlWriter writer)
        {
            writer.WriteStartElement("Artists");
            using (HashSet<int>.Enumerator enumerator = this.m_persIds.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int persId = enumerator.Current;
                    ts_DataPersonal person = ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(persId);
                    writer.WriteStartElement("Artist");
                    writer.WriteAttributeString("ArtistId", person.PersNr.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Firstname", person.Vorname);
                    writer.WriteAttributeString("Name", person.Nachname);
                    writer.WriteElementStringIfNotEmpty("Salutation", person.DataAnrede.Name);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Creates the target directory first, because XmlWriter.Create throws when a file path
        /// points into a missing directory. Output is indented with four spaces, and the caller
        /// owns the returned writer and must dispose it to flush and close the file.
        /// </summary>
        private static XmlWriter GetNewWriter(string fileName)
        {
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));
            return XmlWriter.Create(fileName, new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "    "
            });
        }
    }
}
