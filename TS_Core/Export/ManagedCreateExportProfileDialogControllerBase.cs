using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Core.Export
{
    /// <summary>The controller of the dialog that creates an export profile for one of the providers of an export manager.</summary>
    public abstract class ManagedCreateExportProfileDialogControllerBase<TManager, TProvider> : ICreateExportProfileDialogController
        where TManager : IConfigurableExportManager<TProvider>
        where TProvider : IExportProvider
    {
        private readonly TManager m_exportManager;

        protected ManagedCreateExportProfileDialogControllerBase(TManager exportManager)
        {
            m_exportManager = exportManager;
        }

        /// <summary>The providers that are not obsolete.</summary>
        public IEnumerable<IExportProvider> GetAvailableProvider()
        {
            return m_exportManager.GetProviders().Where(p => !p.IsObsolete).Cast<IExportProvider>();
        }

        public virtual string DialogCaption
        {
            get { return null; }
        }

        public virtual string CaptionText
        {
            get { return null; }
        }

        public virtual string DescriptionText
        {
            get { return null; }
        }
    }
}
