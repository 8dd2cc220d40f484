/*
 * Holds the time accounts chosen for a report; the list is created once, and only its contents
 * change.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Report
{
    public class TimeAccountReportSettingsModel
    {
        private readonly IList<ts_DataZeitkonten> m_accounts;

        public TimeAccountReportSettingsModel()
        {
            m_accounts = new List<ts_DataZeitkonten>();
        }

        public IList<ts_DataZeitkonten> Accounts
        {
            get { return m_accounts; }
        }
    }
}
