/*
 * Scheduled job that copies duty roster entries from one entry type to another for each configured
 * department. It runs only when started with the copyduties switch and when it is enabled in the
 * global settings. Run checks the switch, loads and validates the settings, and logs and stops at
 * the first check that fails. CopyDuties reads the latest roster date per department once, then
 * copies from the day after that date up to today, but never starts earlier than a window of
 * MaxDaysCount days ending today. A failure for one department is logged, and the remaining
 * departments are still processed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Common.Logging;
using Jalbeno.Core.Jobs;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.CommandLineParser.Arguments;
using Jalbeno.Framework.Extensions;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Jobs
{
    public class CopyDutiesJob : IJob
    {
        private readonly ILog m_log;
        private readonly ISettingsService m_settingsService;

        public CopyDutiesJob(ILog log, ISettingsService settingsService)
        {
            m_log = log;
            m_settingsService = settingsService;
        }

        public string Name
        {
            get { return Properties.Resources.CopyDutiesJob_Name; }
        }

        public string Description
        {
            get { return Properties.Resources.CopyDutiesJob_Description; }
        }

        public IEnumerable<Argument> GetArguments()
        {
            // Marked as not optional; Run finds it again by the long name copyduties.
            SwitchArgument copyDutiesArgument = new SwitchArgument(' ', "copyduties", false) {Optional = false};

            return new[] { copyDutiesArgument };
        }

        public void Run(IEnumerable<Argument> parsedArguments)
        {
            SwitchArgument sa = parsedArguments.FirstOrDefault(a => a.LongName == "copyduties") as SwitchArgument;
            // Returns without logging when the switch is missing, not parsed or false.
            if (sa == null || !sa.Parsed || !sa.Value)
                return;

            RunCopyDutiesJobSettings rca = m_settingsService.GetGlobalSetting<RunCopyDutiesJobSettings>();

            if (rca == null)
            {
                m_log.Error("Einstellungen nicht vorhanden.");
                return;
            }

            if (!rca.Enabled)
            {
                m_log.Info("Auftrag ist deaktiviert.");
                return;
            }

            // A null result from the factory and a failed Validate are handled the same way: an
            // error is logged and nothing runs.
            CopyDutiesJobParameters parameters = JobTools.CreateCopyDutiesJobParameters(rca);

            if (parameters == null || !parameters.Validate())
            {
                m_log.Error("Einstellungen sind Fehlerhaft.");
                return;
            }

            try
            {
                CopyDuties(parameters);
            }
            catch (Exception ex)
            {
                // Catches anything that escapes CopyDuties, such as a database error in
                // GetLastEntryDates, so Run itself does not throw.
                m_log.Error(_ => _("Kopieren der Dienstplaneinträge fehlgeschlagen"), ex);
            }

        }

        private void CopyDuties([NotNull] CopyDutiesJobParameters parameters)
        {
            DateTime today = DateTime.Today;
            // First day of a window of MaxDaysCount days that ends today. For example, 7 gives
            // today minus 6 days.
            DateTime minPeriod = today.AddDays((1 - parameters.MaxDaysCount));
            Dictionary<int, DateTime> lastEntryDates = GetLastEntryDates(parameters.Departments);

            foreach (ts_DataDienstplanArten department in parameters.Departments)
            {
                DateTime start;
                // Resumes on the day after the department's last entry, but no earlier than
                // minPeriod. Departments with no entries start at minPeriod. If the last entry is
                // today, start becomes tomorrow and so lies after the period end.
                if (lastEntryDates.TryGetValue(department.DienstplanArtenID, out start))
                {
                    start = start.AddDays(1);
                    if (start < minPeriod)
                        start = minPeriod;
                }
                else
                    start = minPeriod;

                Zeitraum period = new Zeitraum(start, today);
                // Each department has its own try block, so one failed copy does not stop the
                // others.
                try
                {
                    ts_DataDienstplanEintrag_C.Copy(ts_evt.aktConnection, period, parameters.Source, parameters.Target, department);
                }
                catch (Exception ex)
                {
                    m_log.Error(m => m("Kopieren der Dienstplaneinträge von {0} nach {1} für {2} im Zeitraum {3} fehlgeschlagen.",
                                       parameters.Source, parameters.Target, department, period), ex);
                }
            }
        }

        private Dictionary<int, DateTime> GetLastEntryDates(List<ts_DataDienstplanArten> departments)
        {
            // Department ids are joined into the IN list. MAX(datum) gives the latest roster date
            // across all contracts linked to that department, whatever the entry type.
            string sql = string.Format(@"SELECT AB.DienstplanArtenID, MAX(d.datum) FROM Dienstplan d
INNER JOIN VertragPerso vp ON d.VertragsNr = vp.VertragsNr
INNER JOIN AB ON vp.ABId = AB.ABId
WHERE AB.DienstplanArtenID IN ({0})
GROUP BY ab.dienstplanartenid", departments.JoinIdString(d => d.DienstplanArtenID));

            Dictionary<int, DateTime> dict = new Dictionary<int, DateTime>();
            Action<SqlDataReader> dataReader = r =>
                                                   {
                                                       while (r.Read())
                                                       {
                                                           // GROUP BY returns one row per department, so Add
                                                           // never meets a duplicate key.
                                                           dict.Add(r.GetInt32(0), r.GetDateTime(1));
                                                       }
                                                   };
            ts_evt.aktConnection.ExecuteReader(sql, dataReader);

            return dict;
        }
    }
}
