using System;
using System.Data;
using System.IO;
using System.Linq;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>
    /// One row of the table PlanExport: an export profile: its name, export class (the versioned name of
    /// an export provider) and format, export folder, periods, filter (a distribution list), zip and FTP
    /// settings.
    /// </summary>
    public class ts_DataPlanExport : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.PlanExportID, t.Bezeichnung, t.Bereich, t.ExportClass, t.ExportFormat, t.ExportPfad, t.ExportVon, t.ExportBis, " +
                                          "t.ExportCastData, t.CastVon, t.CastBis, t.VerteilerID, t.ZipFiles, t.ZipName, t.FtpUpload, t.FtpServer, t.FtpDirectory, " +
                                          "t.FtpUser, t.FtpPassword, t.UseProxy, t.ProxyServer, t.LastModified, t.UserModified FROM PlanExport t";

        private int? m_verteilerID;
        private ts_DataVerteiler m_filter;

        internal ts_DataPlanExport(TsDBA connection) : base(connection)
        {
            Bezeichnung = string.Empty;
            ExportPfad = string.Empty;
            ExportClass = string.Empty;
            ExportFormat = 1;
            ZipSettings = new ZipSettings { ZipName = string.Empty };
            FtpSettings = new FtpUploadSettings();
        }

        internal ts_DataPlanExport(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            Read(record);
        }

        private void Read(IDataRecord record)
        {
            PlanExportID = Field<int>(record, 0);
            Bezeichnung = Field<string>(record, 1);
            Bereich = Field<string>(record, 2);
            ExportClass = Field<string>(record, 3);
            ExportFormat = Field<int>(record, 4);
            ExportPfad = Field<string>(record, 5);
            ExportPeriod = new Zeitraum(Field<DateTime>(record, 6), Field<DateTime>(record, 7));
            ExportCastData = Field<bool>(record, 8);
            CastExportPeriod = new Zeitraum(Field<DateTime>(record, 9), Field<DateTime>(record, 10));
            m_verteilerID = Field<int?>(record, 11);
            m_filter = null;
            ZipSettings = new ZipSettings { ZipFiles = Field<bool>(record, 12), ZipName = Field<string>(record, 13) };
            FtpSettings = new FtpUploadSettings
            {
                UploadFile = Field<bool>(record, 14),
                FtpServer = Field<string>(record, 15),
                FtpDirectory = Field<string>(record, 16),
                FtpUser = Field<string>(record, 17),
                FtpPassword = Field<string>(record, 18),
                UseProxy = Field<ProxyUsage>(record, 19),
                ProxyServer = Field<string>(record, 20)
            };
        }

        public override int Value
        {
            get { return PlanExportID; }
        }

        public int PlanExportID { get; private set; }

        /// <summary>The name of the profile, as the lists of profiles show it.</summary>
        public override string ToString()
        {
            return Bezeichnung;
        }

        /// <summary>The name of the profile.</summary>
        public string Bezeichnung { get; set; }

        /// <summary>The area the profile belongs to.</summary>
        public string Bereich { get; set; }

        /// <summary>The versioned name of the export provider.</summary>
        public string ExportClass { get; set; }

        /// <summary>The format of the flex export (1-based).</summary>
        public int ExportFormat { get; set; }

        /// <summary>The export folder; may hold environment variables (see <see cref="GetResolvedExportPath"/>).</summary>
        public string ExportPfad { get; set; }

        public Zeitraum ExportPeriod { get; set; }

        public bool ExportCastData { get; set; }

        public Zeitraum CastExportPeriod { get; set; }

        public ZipSettings ZipSettings { get; private set; }

        public FtpUploadSettings FtpSettings { get; private set; }

        /// <summary>The distribution list holding the profile's filter settings; null when it has none.</summary>
        public ts_DataVerteiler Filter
        {
            get
            {
                if (m_filter == null && m_verteilerID != null)
                {
                    m_filter = Connection.Load(ts_DataVerteiler.SelectSql + " WHERE t.VerteilerID = @p0", record => new ts_DataVerteiler(Connection, record), m_verteilerID.Value).FirstOrDefault();
                }
                return m_filter;
            }
            set
            {
                m_filter = value;
                m_verteilerID = value == null ? (int?)null : value.VerteilerID;
            }
        }

        /// <summary>The export folder with its environment variables expanded.</summary>
        public string GetResolvedExportPath()
        {
            return Path.GetFullPath(Environment.ExpandEnvironmentVariables(ExportPfad.Trim()));
        }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                Touch();
                object[] values =
                {
                    Bezeichnung, Bereich, ExportClass, ExportFormat, ExportPfad, ExportPeriod.Start, ExportPeriod.End, ExportCastData,
                    CastExportPeriod.Start, CastExportPeriod.End, m_verteilerID, ZipSettings.ZipFiles, ZipSettings.ZipName, FtpSettings.UploadFile,
                    FtpSettings.FtpServer, FtpSettings.FtpDirectory, FtpSettings.FtpUser, FtpSettings.FtpPassword, FtpSettings.UseProxy,
                    FtpSettings.ProxyServer, LastModified, UserModified.UserName, PlanExportID
                };
                if (PlanExportID == 0)
                {
                    PlanExportID = Convert.ToInt32(Connection.ExecuteScalar(
                        "INSERT INTO PlanExport (Bezeichnung, Bereich, ExportClass, ExportFormat, ExportPfad, ExportVon, ExportBis, ExportCastData, CastVon, CastBis, VerteilerID, " +
                        "ZipFiles, ZipName, FtpUpload, FtpServer, FtpDirectory, FtpUser, FtpPassword, UseProxy, ProxyServer, LastModified, UserModified) " +
                        "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21); SELECT MAX(PlanExportID) FROM PlanExport",
                        values.Take(values.Length - 1).ToArray()));
                }
                else
                {
                    Connection.ExecuteNonQuery(
                        "UPDATE PlanExport SET Bezeichnung = @p0, Bereich = @p1, ExportClass = @p2, ExportFormat = @p3, ExportPfad = @p4, ExportVon = @p5, ExportBis = @p6, " +
                        "ExportCastData = @p7, CastVon = @p8, CastBis = @p9, VerteilerID = @p10, ZipFiles = @p11, ZipName = @p12, FtpUpload = @p13, FtpServer = @p14, " +
                        "FtpDirectory = @p15, FtpUser = @p16, FtpPassword = @p17, UseProxy = @p18, ProxyServer = @p19, LastModified = @p20, UserModified = @p21 WHERE PlanExportID = @p22",
                        values);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>Saves the profile; throws when the database refuses.</summary>
        public void Save()
        {
            string error;
            if (!Save(out error))
            {
                throw new InvalidOperationException(error);
            }
        }

        /// <summary>Deletes the profile with its tables (plans) and their columns.</summary>
        public void Delete()
        {
            Connection.ExecuteNonQuery("DELETE FROM PlanLayout WHERE ColumnID IN (SELECT s.SpalteID FROM PlanSpalte s JOIN Plan p ON p.PlanID = s.PlanID WHERE p.PlanExportID = @p0)", PlanExportID);
            Connection.ExecuteNonQuery("DELETE FROM PlanSpalte WHERE PlanID IN (SELECT p.PlanID FROM Plan p WHERE p.PlanExportID = @p0)", PlanExportID);
            Connection.ExecuteNonQuery("DELETE FROM Plan WHERE PlanExportID = @p0", PlanExportID);
            Connection.ExecuteNonQuery("DELETE FROM PlanExport WHERE PlanExportID = @p0", PlanExportID);
        }

        /// <summary>Drops unsaved changes: reads the saved row again (a new profile gets its defaults back).</summary>
        public void RejectChanges()
        {
            bool saved = Connection.Load(SelectSql + " WHERE t.PlanExportID = @p0", record =>
            {
                Read(record);
                return true;
            }, PlanExportID).Count > 0;
            if (!saved)
            {
                ts_DataPlanExport fresh = new ts_DataPlanExport(Connection);
                Bezeichnung = fresh.Bezeichnung;
                ExportPfad = fresh.ExportPfad;
                ExportClass = fresh.ExportClass;
                ExportFormat = fresh.ExportFormat;
                ExportPeriod = fresh.ExportPeriod;
                CastExportPeriod = fresh.CastExportPeriod;
                ExportCastData = fresh.ExportCastData;
                ZipSettings = fresh.ZipSettings;
                FtpSettings = fresh.FtpSettings;
                Filter = null;
            }
        }

        /// <summary>How the FTP upload reaches the server.</summary>
        public enum ProxyUsage
        {
            Never = 0,
            /// <summary>No proxy of the profile's own: the FTP page's "no proxy" choice, which the upload reads as Never.</summary>
            DefaultSystemProxy = Never,
            CustomProxy = 2
        }

        /// <summary>The FTP upload of a profile; the password is stored encoded (ts_Crypto).</summary>
        public class FtpUploadSettings
        {
            public FtpUploadSettings()
            {
                FtpServer = string.Empty;
                FtpDirectory = string.Empty;
                FtpUser = string.Empty;
                FtpPassword = string.Empty;
                ProxyServer = string.Empty;
            }

            public bool UploadFile { get; set; }

            public string FtpServer { get; set; }

            public string FtpDirectory { get; set; }

            public string FtpUser { get; set; }

            public string FtpPassword { get; set; }

            public ProxyUsage UseProxy { get; set; }

            public string ProxyServer { get; set; }

            /// <summary>Whether an upload can be tried: a server is given, and a proxy server when a custom proxy is used.</summary>
            public bool Validate()
            {
                if (string.IsNullOrWhiteSpace(FtpServer))
                {
                    return false;
                }
                return UseProxy != ProxyUsage.CustomProxy || !string.IsNullOrWhiteSpace(ProxyServer);
            }
        }
    }
}
