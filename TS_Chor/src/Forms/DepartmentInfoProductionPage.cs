/*
 * Production page that wraps a DepartmentInformation control, which is created through
 * Dependency.Resolve the first time ProductionControl is read. Until then the production is kept
 * in m_production, and season or department values are dropped. Once the control exists, every
 * call is forwarded to it.
 */
using System.Windows.Forms;
using Jalbeno.Chor.Properties;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Chor.Forms
{
    public class DepartmentInfoProductionPage : IProductionPage
    {
        private DepartmentInformation m_control;
        private ts_DataStueck m_production;

        #region Additional UserProperties

        public ts_DataSpielzeit CurrentSeason
        {
            set
            {
                string message;
                // Pending changes are saved before the season switches; the result and message are
                // ignored.
                Save(out message);
                if (m_control != null) m_control.CurrentSeason = value;
            }
        }

        public ts_DataDienstplanArten CurrentDepartment
        {
            set { if (m_control != null) m_control.CurrentDepartment = value; }
        }

        #endregion

        public ts_DataStueck CurrentProduction
        {
            get { return (m_control == null) ? m_production : m_control.CurrentProduction; }
            set
            {
                m_production = value;
                if (m_control != null) m_control.CurrentProduction = value;
            }
        }

        public Control ProductionControl
        {
            get
            {
                if (m_control == null)
                {
                    m_control = Dependency.Resolve<DepartmentInformation>(null);
                    // Passes on a production that was set before the control existed.
                    m_control.CurrentProduction = m_production;
                }
                return m_control;
            }
        }

        /// <summary>
        /// The form reference is not used and is discarded.
        /// </summary>
        public IProductionForm ProductionForm { set { } }

        public string Caption
        {
            get { return Resources.DepartmentInfoProductionPage_Caption; }
        }

        public string Section
        {
            get { return "Department"; }
        }

        public int Sort
        {
            get { return 400; }
        }

        public void RefreshData()
        {
            if (m_control != null) m_control.RefreshData();
        }

        public bool ValidateChanges()
        {
            return (m_control == null || m_control.ValidateChanges());
        }

        public bool Save(out string message)
        {
            if (m_control != null) return m_control.Save(out message);
            // Without a control nothing can have been edited, so saving succeeds with an empty
            // message.
            message = string.Empty;
            return true;
        }
    }
}
