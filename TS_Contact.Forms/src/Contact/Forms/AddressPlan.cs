/*
 * Builds an address plan report from a settings control and a resolved generator. The control
 * supplies the selected plan plus person and plan filters, and the generator turns the filters
 * into a document. CreateFilter stores the filters that CreateDocument later passes on, so it must
 * run first for them to be set. Generator progress is relayed as this report's own progress. User
 * settings are loaded when the preview appears and saved before it closes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalbeno.Contact.Forms.Properties;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Forms;
using Jalbeno.Kontakt.Addressplan;

namespace Jalbeno.Contact.Forms
{
    [UsedImplicitly]
    public class AddressPlan : TSDocumentReportBase
    {
        [NotNull]
        private readonly ctrlAddressPlan m_settingsControl;
        [NotNull]
        private readonly AddressPlanGenerator m_planGenerator;
        private ts_DataAddressPlan m_plan;
        private PersonFilter m_personFilter;
        private PlanFilter m_planFilter;

        public AddressPlan()
        {
            m_settingsControl = new ctrlAddressPlan();
            m_planGenerator = Dependency.Resolve<AddressPlanGenerator>(null);
            // Subscribed once in the constructor, so every generation run reports progress through
            // OnProgressChanged.
            m_planGenerator.ProgressChanged += m_planGenerator_ProgressChanged;
        }

        public override string Caption
        {
            get { return Resources.AddressplanCaption; }
        }

        public override Control SettingsControl
        {
            get { return m_settingsControl; }
        }

        public override Image IconImage
        {
            get { return ImageResources.Addresslist; }
        }

        protected override TsDocument CreateDocument()
        {
            m_plan = m_settingsControl.Plan;

            // With no plan selected an empty document is returned. Otherwise the generator
            // receives only the two stored filters, not the plan object itself.
            return m_plan != null ? m_planGenerator.CreateDocument(m_planFilter, m_personFilter) : new TsDocument();
        }

        public override bool CreateFilter(out string msg)
        {
            m_personFilter = m_settingsControl.GetPersonFilter();
            m_planFilter = m_settingsControl.GetPlanFilter();
            // Every call reports success with an empty message; the filters are not checked here.
            msg = string.Empty;
            return true;
        }

        private void m_planGenerator_ProgressChanged(object sender, StatusChangedEventArgs e)
        {
            OnProgressChanged(e.ProgressPercentage, e.StatusInfo);
        }

        protected override void OnBeforePreviewClosing(CancelEventArgs e)
        {
            m_settingsControl.SaveUserSettings();
            base.OnBeforePreviewClosing(e);
        }

        protected override void OnPreviewShown()
        {
            m_settingsControl.LoadUserSettings();
            base.OnPreviewShown();
        }
    }
}
