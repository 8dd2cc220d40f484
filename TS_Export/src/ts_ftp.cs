/*
 * Uploads one local file to an FTP server through FtpWebRequest, taking server, user, password and
 * directory from an upload settings object. The constructor fills the credentials and normalizes
 * server and path once. Each Upload call then builds the target URI as server plus path plus the
 * file's name and copies the file in 2048-byte chunks into the request stream. A percentage is
 * raised through ProgressChanged before the first chunk is written and after each one, but only
 * when ReportsProgress is set.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export
{
    class ts_ftp
    {
        private const int BufferLength = 2048;
        public event ProgressChangedEventHandler ProgressChanged;
        public ts_ftp(ts_DataPlanExport.FtpUploadSettings ftpUploadSettings)
        {            
            // The User and Password setters write into this credential object, so it must exist
            // before SetUser and the Password assignment run.
            m_credentials = new NetworkCredential{
                Domain = null
            };

            SetUser(ftpUploadSettings);
            Password = ts_Crypto.Decrypt(ftpUploadSettings.FtpPassword);
            SetServer(ftpUploadSettings);
            UploadPath = ftpUploadSettings.FtpDirectory;
            Binary = true;
            
        }
        public bool ReportsProgress { get; set; }
        private string UploadPath
        {
            get
            {
                return m_path;
            }
            set
            {
                // The path is forced to start and end with a slash so it fits between server and
                // file name; null or blank becomes "/", and "out" becomes "/out/".
                string tmp = (value == null) ? string.Empty : value.Trim();
                if (!tmp.StartsWith(@"/")) tmp = @"/" + tmp;
                if (!tmp.EndsWith(@"/")) tmp = tmp + "/";
                m_path = tmp;
            }
        }
        private bool Binary { get; set; }
        private string Server
        {
            get{
                return m_server;
            }
            set
            {
                if(!value.StartsWith("ftp://"))
                    m_server = "ftp://"+ value.Trim();
                else
                    m_server = value.Trim();
            }
        }
        private string User
        {
            get { return m_credentials.UserName; }
            set { m_credentials.UserName = value.Trim(); }
        }
        private string Password
        {
            get { return m_credentials.Password; }
            set { m_credentials.Password = value.Trim(); }
        }

        private void SetServer(ts_DataPlanExport.FtpUploadSettings ftpUploadSettings)
        {
            if (ftpUploadSettings.UseProxy == ts_DataPlanExport.ProxyUsage.Never)
            {
                Server = ftpUploadSettings.FtpServer;
            }
            else
            {
                // With any proxy setting other than Never, the connection goes to the proxy
                // server, and SetUser passes the real server inside the user name.
                Server = ftpUploadSettings.ProxyServer;
            }
        }
        private void SetUser(ts_DataPlanExport.FtpUploadSettings ftpUploadSettings)
        {
            if (ftpUploadSettings.UseProxy == ts_DataPlanExport.ProxyUsage.Never)
            {
                User = ftpUploadSettings.FtpUser;
            }
            else
            {
                // In that case the login takes the form user@server, for example "user@host".
                User = ftpUploadSettings.FtpUser + "@" + ftpUploadSettings.FtpServer;
            }
        }
        public void Upload( string file)
        {
            FileInfo fi = new FileInfo(file);
            byte[] buffer = new byte[BufferLength];
            string uri = Server + UploadPath + fi.Name;

            // Each call replaces the stored request and stream fields, so one instance handles one
            // upload at a time.
            m_ftpClient = (FtpWebRequest)WebRequest.Create(new Uri(uri));
            m_ftpClient.Proxy = null;
            m_ftpClient.ReadWriteTimeout = 36000;
            m_ftpClient.Credentials = m_credentials;
            m_ftpClient.UseBinary = Binary;
            m_ftpClient.KeepAlive = false;
            // The request announces the local file's size before the request stream is opened.
            m_ftpClient.ContentLength = fi.Length;
            m_ftpClient.Method = WebRequestMethods.Ftp.UploadFile;
            
            using (m_dataStream = m_ftpClient.GetRequestStream())
            {
                FileStream localFile;
                using (localFile = fi.OpenRead())
                {
                    var totalSize = (int) fi.Length;
                    var sizeRead = localFile.Read(buffer, 0, BufferLength);
                    int totalSoFar = 0;

                    // This first report is always 0 percent; each later report follows a written
                    // chunk, so the last one reaches 100 for a non-empty file.
                    ReportProgress(totalSoFar, totalSize, null);
                    while (sizeRead != 0)
                    {
                        m_dataStream.Write(buffer, 0, sizeRead);
                        totalSoFar += sizeRead;
                        ReportProgress(totalSoFar, totalSize, null);
                        sizeRead = localFile.Read(buffer, 0, BufferLength);
                    }
                }
            }

        }
        private Stream m_dataStream;
        private FtpWebRequest m_ftpClient;
        private readonly NetworkCredential m_credentials;
        private string m_server;
        private string m_path;
        protected void ReportProgress(int totalSoFar, int total, string text)
        {
            if (ReportsProgress)
            {
                int percent = 0;
                // A zero total, as for an empty file, reports 0 instead of dividing by zero;
                // otherwise 1024 of 2048 bytes gives 50.
                if(total > 0)
                    percent = (int)(Math.Floor(100.0*totalSoFar / total));
                ProgressChangedEventArgs e = new ProgressChangedEventArgs(percent, text);
                OnProgressChanged(e);
            }
        }
        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
            // Handlers run synchronously on the thread doing the upload, between chunk writes.
            if (ProgressChanged != null)
            {
                ProgressChanged(this, e);
            }
        }


    }
}
