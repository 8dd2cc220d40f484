using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.CompositeExtensions.Regions;
using Unity;

namespace Jalbeno.Core.Regions
{
    /// <summary>
    /// Builds the view's control through the container, configures it with the values it is opened with
    /// and shows it in the main region; a view already open under its name (the Id, or the name its
    /// view name generator gives) is brought to the front instead. A view that disposed itself while
    /// being configured is not shown.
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
            ShowView(view, new Dictionary<string, object>());
        }

        public void ShowView(ViewConfiguration view, IDictionary<string, object> propertyBag)
        {
            OpenedView configuration = new OpenedView(view.Id, propertyBag);
            string name = view.Id;
            if (!string.IsNullOrEmpty(view.ViewNameGeneratorType))
            {
                name = ((IViewNameGenerator)m_container.Resolve(Type.GetType(view.ViewNameGeneratorType, true))).GetViewName(configuration);
            }
            Control control;
            if (!m_openViews.TryGetValue(name, out control) || control.IsDisposed)
            {
                control = (Control)m_container.Resolve(Type.GetType(view.ImplementingType, true));
                IConfigurable<IViewConfiguration> configurable = control as IConfigurable<IViewConfiguration>;
                if (configurable != null)
                {
                    configurable.Configure(configuration);
                }
                if (control.IsDisposed)
                {
                    return;
                }
                m_openViews[name] = control;
            }
            m_regionManager.ShowInRegion(RegionManager.MainRegion, control);
        }

        private class OpenedView : IViewConfiguration
        {
            public OpenedView(string id, IDictionary<string, object> propertyBag)
            {
                Id = id;
                PropertyBag = propertyBag;
            }

            public string Id { get; private set; }

            public IDictionary<string, object> PropertyBag { get; private set; }
        }
    }
}
