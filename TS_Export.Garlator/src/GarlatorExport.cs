/*
 * Writes one indented XML file listing the productions, the dated activities and the artists named
 * in them for the export period. DoExport opens the writer into the shared m_writer field and
 * writes the root element with its creation attributes and the period settings. It then writes
 * productions, then dates, then artists, in that order. WriteProductionTeam and WriteCast add each
 * person number they emit to the shared m_persIds set. WritePersons loads and writes the persons
 * for those numbers, so it must run after the other two passes.
 */
namespace Jalbeno.Export.Garlator
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using Framework;
    using Framework.C5;
    using Framework.Extensions;
    using Framework.Tools;
    using DataClasses;
    using DataClasses.Dispo;
    using DataClasses.Global;
    using DataClasses.Personal;
    using DataClasses.Plan;
    using Forms;
    using FlexExport;

    /// <summary>
    /// Registers two settings pages for this export, passing the numbers 0 and 10 as their second
    /// arguments.
    /// </summary>
    [ExportPage(typeof(ctrlGeneralSettings), 0)]
    [ExportPage(typeof(ctrlFtpSettings), 10)]
    public class GarlatorExport : ActivityExportBase
    {
        #region Properties

        /// <summary>
        /// A new array holding the single nested file format is built on each access.
        /// </summary>
        public override ITS_ExportTyp[] SupportedExportFormats
        {
            get
            {
                return new ITS_ExportTyp[] { new GarlatorExportFileFormat() };
            }
        }

        [Framework.Annotations.LocalizationRequired(false)]
        public override string Name
        {
            get
            {
                return "GARLATOR";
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
                return "5";
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The file path is the resolved export path joined with settings.Bezeichnung plus ".xml",
        /// e.g. folder "out" and Bezeichnung "week12" give out/week12.xml. The writer is disposed
        /// when the using block ends, after the root element is closed. The result reports that
        /// single file.
        /// </summary>
        public override ExportResult DoExport(ts_DataPlanExport settings)
        {
            string fileName = Path.Combine(settings.GetResolvedExportPath(), settings.Bezeichnung + ".xml");
            ts_DataAuff_C activities;

            using (m_writer = GetNewWriter(fileName))
            {
                // The set is recreated on each run, so person numbers collected by an earlier
                // export are not carried into this one.
                m_persIds = new Framework.C5.HashSet<int>();
                 m_writer.WriteComment("Export by Jalbeno, Provider " + this.FullName + "." + this.Revision);
                 m_writer.WriteStartElement("jalbeno");
                 // The format attribute is the lower-cased Name, so it reads "garlator".
                 m_writer.WriteAttributeString("format", this.Name.ToLower());
                 m_writer.WriteAttributeString("version", this.Version);
                 // Local time is used, at minute precision.
                 m_writer.WriteAttributeString("createdAt", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                 m_writer.WriteAttributeString("createdBy", ts_evt.Security.User.FullUserName);

                m_writer.WriteStartElement("exportsettings");
                m_writer.WriteElementString("start-date", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
                m_writer.WriteElementString("end-date", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));
                m_writer.WriteEndElement();

                // Activities are loaded once for the export period. The production list below
                // comes from this same collection through LoadStuecke(true).
                activities = GetActivitiesData(settings.ExportPeriod);

                this.WriteProductions(activities.LoadStuecke(true));
                this.WriteActivities(activities, settings.CastExportPeriod);
                this.WritePersons();

                m_writer.WriteEndElement();
            }
            return new ExportResult { ExportedFiles = new[] { fileName } };
        }

        private void WriteProductions(ts_DataStueck_C productions)
        {
            // The season from GetSeasonNull is passed to every production-team query in the loop.
            var season = ts_DataSpielzeit_C.GetSeasonNull();
            int counter = 0;
            int countAll = productions.Count;
            // Progress starts at zero and rises once per item before it is written. For three
            // items the reports are 0/3, 1/3, 2/3 and 3/3.
            this.ReportProgress(counter, countAll);

            foreach (ts_DataStueck play in productions)
            {
                this.ReportProgress(++counter, countAll);
                this.m_writer.WriteStartElement("production");

                m_writer.WriteAttributeString("name", play.Originaltitel);
                m_writer.WriteAttributeString("id", play.SNr.ToString());

                this.WriteKeyValue("text", play.L10);
                this.WriteKeyValue("language", play.Language);
                this.WriteKeyValue("genre", play.Genre.Name);
                this.WriteKeyValue("showSequence", play.ProductionTimeFlows.JoinToString(", ", aa => aa.Name));
                // Duration in minutes is written only when details exist and PublicEndTime is set,
                // e.g. a Dauer of 2:15 gives 135.
                if (play.StueckeDetails != null && play.StueckeDetails.PublicEndTime)
                {
                    this.WriteKeyValue("duration", (play.Dauer.Hour * 60 + play.Dauer.Minute).ToString());
                }

                // Keeps only team entries that are available, published, and whose person number
                // is neither 0 nor PersNrNULL.
                var cast = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, play, season).Where(
                    aa => aa.StdVst == eInVst.Available && aa.PersNr1.EqualsNone(0, ts_evt.PersNrNULL) && aa.Publish);

                // Parts are taken in Sort order. A nested production element is written only for a
                // part that has team entries whose BesetzungStd.Snr equals the part's child
                // production id. Those entries are written in Pos order.
                foreach (var part in play.ProductionParts.OrderBy(n => n.Sort))
                {
                    var productionPart = cast.Where(n => n.BesetzungStd.Snr == part.ChildProductionId).OrderBy(n => n.Pos).ToList();
                    if (productionPart.Any())
                    {
                        m_writer.WriteStartElement("production");
                        this.WriteKeyValue("name", part.ChildProduction.Originaltitel);
                        this.WriteKeyValue("productionId", part.ChildProduction.SNr.ToString());

                        foreach (var child in productionPart)
                        {
                            this.WriteProductionTeam(child);
                        }

                        m_writer.WriteEndElement();
                    }
                }

                // Closes the outer production element after all of its parts.
                m_writer.WriteEndElement();
            }
        }

        private void WriteActivities(ts_DataAuff_C activities, Zeitraum castPeriod)
        {
            int counter = 0;
            int countAll = activities.Count;
            this.ReportProgress(counter, countAll);
            foreach (ts_DataAuff activity in activities)
            {
                this.ReportProgress(++counter, countAll);
                // A date is written only when its web start date is set and falls on or before
                // today. Other activities are skipped but still count toward progress.
                if (activity.AuffDetails != null &&
                    activity.AuffDetails.StartWeb != null &&
                    activity.AuffDetails.StartWeb.Value.Date <= DateTime.Now.Date)
                {
                    m_writer.WriteStartElement("date");
                    m_writer.WriteAttributeString("date", activity.Datum.ToString("yyyy-MM-dd"));
                    m_writer.WriteAttributeString("time", activity.Start.ToString("HH:mm"));
                    m_writer.WriteAttributeString("id", activity.AuffNr.ToString());

                    // The title is the plain original title for Sales activities or when PrintName
                    // is empty. Otherwise PrintName is prefixed and the title quoted, e.g. Matinee
                    // "Tosca". Pressetext is used when present, and the activity's own title
                    // fields otherwise.
                    if (activity.Pressetext != null)
                    {
                        if (activity.AuffTyp.Category == ts_Category.Sales || activity.AuffTyp.PrintName == string.Empty)
                        {
                            this.WriteKeyValue("titel", activity.Pressetext.Originaltitel);
                        }
                        else 
                        {
                            this.WriteKeyValue("titel", activity.AuffTyp.PrintName + " \"" + activity.Pressetext.Originaltitel + "\"");
                        }
                    }
                    else if (activity.AuffTyp.Category == ts_Category.Sales || activity.AuffTyp.PrintName == string.Empty)
                    {
                        this.WriteKeyValue("titel", activity.Stueck.Originaltitel);
                    }
                    else
                    {
                        this.WriteKeyValue("titel", activity.AuffTyp.PrintName + " \"" + activity.OriginalTitel + "\"");
                    }

                    this.WriteKeyValue("theater", activity.Buehne.Name);
                    if (activity.AuffTyp.PrintName != string.Empty)
                    {
                        this.WriteKeyValue("typeOfPerformance", activity.AuffTyp.PrintName);
                    }
                    // Written as "True" or "False" from bool.ToString.
                    this.WriteKeyValue("isPerformance", (activity.AuffTyp.Category == ts_Category.Sales).ToString());

                    if (activity.Subscriptions != null && activity.Subscriptions.Count > 0)
                    {
                        this.WriteKeyValue("subscriptions", activity.Subscriptions.JoinToString(", ", aa => aa.Subscription.Bez));
                    }

                    // The price category is written only when one exists and its short name is not
                    // empty.
                    if (activity.EffectivPriceCategory != null && activity.EffectivPriceCategory.ShortName != string.Empty)
                    {
                        this.WriteKeyValue("priceCategory", activity.EffectivPriceCategory.ShortName);
                    }

                    // Cast details are written only for Sales activities.
                    if (activity.AuffTyp.Category == ts_Category.Sales)
                    {
                        // Cast is loaded once per activity with status OK, excluding looked and
                        // cover entries. Each role below filters this list.
                        var cast = new ts_DataBesetzung_C(ts_evt.aktConnection, new CastPrintFilter { Activity = activity, CastStatus = ts_DataCastStatus.CastStatusTyp.STATUS_OK, WithLooked = false, WithCover = false });
                        // With exactly one production that one is written. With several, the one
                        // whose SNr equals activity.Snr is skipped. For example, with productions
                        // 10 and 11 and activity.Snr 10, only 11 is written.
                        var onePlay = activity.Stueck.Productions.Count == 1;
                        foreach (ts_DataStueck item in activity.Stueck.Productions)
                        {
                            if (onePlay || item.SNr != activity.Snr)
                            {
                                this.m_writer.WriteStartElement("production");
                                this.WriteKeyValue("name", item.Originaltitel);
                                this.WriteKeyValue("productionId", item.SNr.ToString());

                                // The roles are those of this production or of the activity's own
                                // production, whose StdVst is not Available and which are
                                // published, in Pos order.
                                var roles = activity.Stueck.Roles.Where(
                                    aa => (aa.Snr == item.SNr || aa.Snr == activity.Snr) && aa.StdVst != eInVst.Available && aa.Publish).OrderBy(n => n.Pos);
                                foreach (var role in roles)
                                {
                                    // Only cast entries for this role whose date lies within the
                                    // cast export period are kept.
                                    var cast2 = cast.Where(aa => aa.RolleId == role.Rolleid && castPeriod.ContainsDate(aa.Datum, false)).ToList();
                                    if (cast2.Count == 0)
                                    {
                                        // A star role without cast gets a placeholder entry from
                                        // WriteNN. Other roles without cast produce no element.
                                        if (role.IsStarRole)
                                        {
                                            this.WriteNN(role);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var child in cast2)
                                        {
                                            this.WriteCast(child);
                                        }
                                    }
                                }

                                this.m_writer.WriteEndElement();
                            }
                        }
                    }

                    m_writer.WriteEndElement();
                }
            }
        }

        private static ts_DataAuff_C GetActivitiesData(Zeitraum period)
        {
            // Covers every base category for the period and excludes canceled and locked
            // activities. LoadAbo and LoadAuffDetails are called before returning, and
            // WriteActivities reads AuffDetails and Subscriptions from these activities.
            var activities = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period)
            {
                BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.All, WithCanceled = false, WithLocked = false
            });

            activities.LoadAbo();
            activities.LoadAuffDetails();
            return activities;
        }

        private void WritePersons()
        {
            // Reads the person numbers gathered in m_persIds, so this must follow WriteProductions
            // and WriteActivities.
            var persons = this.GetPersonData();
            int countAll = persons.Count;
            int counter = 0;
            this.ReportProgress(counter, countAll);
            foreach (ts_DataPersonal person in persons)
            {
                this.ReportProgress(++counter, countAll);
                m_writer.WriteStartElement("artist");
                m_writer.WriteAttributeString("id", person.PersNr.ToString());
                this.WriteKeyValue("surname", person.Nachname);
                this.WriteKeyValue("name", person.Vorname);
                m_writer.WriteEndElement();
            }
        }

        private ts_DataPersonal_C GetPersonData()
        {
            // The collected numbers are joined by JoinIdString, with -1 as its second argument, to
            // build the person filter.
            var persons = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter(m_persIds.JoinIdString(n => n, -1)));
            return persons;
        }

        /// <summary>
        /// Every key/value pair takes the form of an attribute element carrying key and value
        /// attributes, and XmlWriter escapes the text.
        /// </summary>
        private void WriteKeyValue(string name, string value)
        {
            this.m_writer.WriteStartElement("attribute");
            this.m_writer.WriteAttributeString("key", name);
            this.m_writer.WriteAttributeString("value", value);
            this.m_writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a cast entry for a role with no assigned person, using the role's export name,
        /// lead flag and Pos with a fixed artistId literal. It does not add to m_persIds, so no
        /// artist record follows from it.
        /// </summary>
        private void WriteNN(ts_DataBesetzungStd role)
        {
            m_writer.WriteStartElement("cast");
            m_writer.WriteAttributeString("role", role.RoleExport);
            m_writer.WriteAttributeString("lead", role.IsStarRole.ToString());
            m_writer.WriteAttributeString("ordernumber", role.Pos.ToString());
            m_writer.WriteAttributeString("artistId", "123456789");
            m_writer.WriteEndElement();
        }

        private void WriteCast(ts_DataBesetzung cast)
        {
            m_writer.WriteStartElement("cast");
            // Without a Role the role attribute is omitted and lead is written as "False".
            if (cast.Role != null)
            {
                m_writer.WriteAttributeString("role", cast.Role.RoleExport);
            }

            m_writer.WriteAttributeString("lead", (cast.Role != null && cast.Role.IsStarRole).ToString());
            m_writer.WriteAttributeString("ordernumber", cast.Pos.ToString());
            m_writer.WriteAttributeString("artistId", cast.PersNr.ToString());

            // Each person number is stored once, so each artist is written only once by
            // WritePersons however often they appear.
            if (!m_persIds.Contains(cast.PersNr))
            {
                m_persIds.Add(cast.PersNr);
            }

            m_writer.WriteEndElement();
        }

        /// <summary>
        /// The target directory is created first because XmlWriter.Create cannot open a file in a
        /// folder that does not exist. Output is indented with four spaces.
        /// </summary>
        private static XmlWriter GetNewWriter(string fileName)
        {
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));
            return XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true, IndentChars = "    " });
        }

        /// <summary>
        /// Team entries use Rolle as the category and PersNr1 as the artist id.
        /// </summary>
        private void WriteProductionTeam(ts_DataBesetzungStdSoli pr)
        {
            m_writer.WriteStartElement("productionTeam");
            m_writer.WriteAttributeString("category", pr.Rolle);
            m_writer.WriteAttributeString("ordernumber", pr.Pos.ToString());
            m_writer.WriteAttributeString("artistId", pr.PersNr1.ToString());

            // Shares m_persIds with WriteCast, so a person who is both team member and cast member
            // gets one artist record.
            if (!m_persIds.Contains(pr.PersNr1))
            {
                m_persIds.Add(pr.PersNr1);
            }

            m_writer.WriteEndElement();
        }

        /// <summary>
        /// Holds the person numbers written during the current DoExport run. It is filled by
        /// WriteCast and WriteProductionTeam and read by GetPersonData.
        /// </summary>
        private Framework.C5.HashSet<int> m_persIds;

        /// <summary>
        /// Holds the writer opened by DoExport. Every Write* method writes through it, so they can
        /// only run inside that using block.
        /// </summary>
        private XmlWriter m_writer;
        #endregion

        #region class GarlatorExportFileFormat

        /// <summary>
        /// Describes the single XML format this export offers, with ID 1 and extension "xml". The
        /// file itself is written by DoExport, and WriteExportFile here returns null.
        /// </summary>
        private class GarlatorExportFileFormat : ITS_ExportTyp
        {
            #region Interface ITS_ExportTyp

            public List<string> WriteExportFile(System.Data.DataSet ds, string exportpath)
            {
                return null;
            }

            /// <summary> Standard Dateiendung </summary>
            public string FileExtention
            {
                get { return "xml"; }
            }

            /// <summary> Dateifilter Auswahl beim Speichern-Dialog </summary>
            public string FileFilter
            {
                get { return StringResources.GarlatorExportFileFormat_FileFilter; }
            }

            public System.Windows.Forms.ProgressBar setProzessBar
            {
                set { }
            }

            public int ID
            {
                get { return 1; }
            }

            public string Description
            {
                get { return StringResources.GarlatorExportFileFormat_Description; }
            }
            #endregion Interface ITS_ExportTyp
        }
        #endregion
    }
}
