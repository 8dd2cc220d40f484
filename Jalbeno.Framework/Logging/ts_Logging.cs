using System;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace Jalbeno.Framework.Logging
{
    /// <summary>
    /// The program's log file: entries whose type is in <see cref="LogType"/> are written to a file in
    /// <see cref="FilePath"/>, one file per session, as text or HTML.
    /// </summary>
    public static class ts_Logging
    {
        private static readonly object s_lock = new object();
        private static readonly string s_sessionName = string.Format("{0:yyyyMMdd_HHmmss}_{1}", DateTime.Now, Process.GetCurrentProcess().Id);
        private static bool s_started;

        static ts_Logging()
        {
            FilePath = Path.Combine(Path.GetTempPath(), "log");
            LogFormat = LogFormats.Text;
            FileFormat = FileFormats.TxtSeperateFileForEachSession;
            LogType = LogTypes.Warning | LogTypes.Error | LogTypes.Critical;
        }

        public static string FilePath { get; set; }

        public static LogFormats LogFormat { get; set; }

        public static FileFormats FileFormat { get; set; }

        public static LogTypes LogType { get; set; }

        /// <summary>When true, the session's file is started anew instead of appended to.</summary>
        public static bool Overwrite { get; set; }

        /// <summary>The support address named in the log.</summary>
        public static string MailAddress { get; set; }

        public static void LogMessage(Exception exception)
        {
            LogMessage(LogTypes.Error, exception.ToString());
        }

        public static void LogMessage(LogTypes type, string message)
        {
            if ((LogType & type) == 0)
            {
                return;
            }

            try
            {
                lock (s_lock)
                {
                    Directory.CreateDirectory(FilePath);
                    string file = Path.Combine(FilePath, s_sessionName + (LogFormat == LogFormats.Html ? ".html" : ".txt"));
                    bool append = s_started || !Overwrite;
                    using (StreamWriter writer = new StreamWriter(file, append))
                    {
                        if (!s_started && MailAddress != null)
                        {
                            writer.WriteLine(LogFormat == LogFormats.Html ? "<p>Support: " + WebUtility.HtmlEncode(MailAddress) + "</p>" : "Support: " + MailAddress);
                        }
                        string entry = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}", DateTime.Now, type, message);
                        writer.WriteLine(LogFormat == LogFormats.Html ? "<pre>" + WebUtility.HtmlEncode(entry) + "</pre>" : entry);
                    }
                    s_started = true;
                }
            }
            catch (IOException)
            {
                // A log that cannot be written must not stop the program.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
