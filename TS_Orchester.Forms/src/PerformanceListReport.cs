using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Resources = Jalbeno.Core.Forms.Properties.Resources;
   

namespace Jalbeno.Orchester.Forms
{
    public class PerformanceListReport : TSDocumentReportBase, ITSDocumentArtisticReport
    {
        private readonly Lazy<PerformanceListReportSettingsControl> m_settingsControl;
        private readonly Lazy<PerformanceListReportBuilder> m_builder;
        private readonly IMessageService m_messageService;
        public override string Caption
        {
            get
            {
                return Resources.PerformanceListReport_Caption;
            }
        }
        
        /// <summary>
        /// Returns null, which together with AllowFreePeriodSelection leaves the period to be
        /// chosen freely rather than from a preset list.
        /// </summary>
        public IList<Tuple<Zeitraum, string, ts_DataSpielzeit>> GetPeriod()
        {
            return null;
        }

        public string Area
        {
            get { return Properties.Resources.PerformanceListReport_Area; }
        }

        public Zeitraum Period { get; set; }
        public bool AllowFreePeriodSelection
        {
            get { return true; }
        }

        public IList<ts_DataGroup> OwnerGroups { get; set; }

        public IList<ts_Module> Module
        {
            // The report is offered for both choir and orchestra departments. The builder picks
            // the matching cast settings from the department's module.
            get { return new List<ts_Module> { ts_Module.CHOR, ts_Module.ORCH }; }
        }

        public ts_DataUserGruppe.ts_Berechtigungsbereich? PermissionArea
        {
            // Null means no permission area is required to open this report.
            get { return null; }
        }

        [NotNull]
        public override Control SettingsControl
        {
            // The control is created on first access, which can be late because it is wrapped in
            // Lazy.
            get { return m_settingsControl.Value; }
        }

        public PerformanceListReport(Lazy<PerformanceListReportSettingsControl> settingsControl,
            Lazy<PerformanceListReportBuilder> builder, IMessageService messageService)
        {
            m_settingsControl = settingsControl;
            m_builder = builder;
            m_messageService = messageService;
        }

        protected override TsDocument CreateDocument()
        {
            var settings = m_settingsControl.Value.GetSettings();
            // Both checks run before building, because the builder reads the department's group
            // and module and filters by the chosen work areas.
            if (settings.Department == null)
            {
                m_messageService.ShowInformation(Resources.PerformanceListReport_NoDepartmentSelectedMessage);
                // Dummy document that is never displayed to the user.
                // This is necessary so that no need to handle the case in ReportControl where 
                // no document exists but one is clicked anyway.
                return new TsDocument();
            }
            // With no work areas selected the table would have no member rows, so the user is told
            // instead.
            if (settings.WorkAreas.Count == 0)
            {   
                m_messageService.ShowInformation(Resources.PerformanceListReport_NoWorkAreaSelectedMessage);
                // Dummy document that is never displayed to the user.
                // This is necessary so that no need to handle the case in ReportControl where 
                // no document exists but one is clicked anyway.
                return new TsDocument();
            }
            // Period is set from outside through the property. It is not taken from the settings
            // control.
            return m_builder.Value.GetDocument(Period, settings); 
        }

        public void OnSeasonChanged(ts_DataSpielzeit season)
        {
           
        }
    }
}
