using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.CompositeExtensions.Regions;
using Unity;

namespace Jalbeno.Core.Regions
{
    /// <summary>
    /// Builds the view's control through the container and shows it in the main region; a view already
    /// open is brought to the front instead.
    /// </summary>
    public class ViewService : IViewService
    {
        private readonly IUnityContainer m_container;
        private readonly IRegionManager m_regionManager;
        private readonly Dictionary<string, Control> m_openViews = new Dictionary<string, Control>();

        public ViewService(IUnityContainer container, IRegionManager regionManager)
        {
            m_container = container;
            m_regionManager = regionManager;
        }

        public void ShowView(ViewConfiguration view)
        {
            Control control;
            if (!m_openViews.TryGetValue(view.Id, out control) || control.IsDisposed)
            {
                control = (Control)m_container.Resolve(Type.GetType(view.ImplementingType, true));
                m_openViews[view.Id] = control;
            }
            m_regionManager.ShowInRegion(RegionManager.MainRegion, control);
        }
    }
}
