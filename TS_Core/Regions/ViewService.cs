/*
 * Registered view configurations live in the Unity container under their Id. Every path ends in
 * the ShowView that takes a configuration and a property dictionary. That method merges the
 * properties, asks the security policy and works out the view's name. It then either reuses the
 * control kept in m_openViews under that name, or resolves, configures and records a new one, and
 * hands the control to the region manager. One ShownView snapshot goes to the policy, the name
 * generator and the control's Configure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.CompositeExtensions.Regions;
using Jalbeno.Core.Commands;
using Jalbeno.Framework;
using Unity;

namespace Jalbeno.Core.Regions
{
    /// <summary>
    /// Builds the view's control through the container, configures it (IConfigurable&lt;IViewConfiguration&gt;)
    /// and shows it in the main region; a view of the same name already open is brought to the front
    /// instead. The name is the view's Id when it is SingleInstance, or what its IViewNameGenerator gives
    /// (null: always a new view).
    /// A view that disposed itself while being configured is not shown; a view whose security policy
    /// (ViewSecurityPolicyType) denies access is not opened.
    /// </summary>
    public class ViewService : IViewService
    {
        private readonly IUnityContainer m_container;
        private readonly IRegionManager m_regionManager;
        private readonly IMessageService m_messageService;
        /// <summary>
        /// Open views by name. Entries are only added or overwritten, never removed, so a closed
        /// view stays here as a disposed control until its name is shown again.
        /// </summary>
        private readonly Dictionary<string, Control> m_openViews = new Dictionary<string, Control>();

        public ViewService(IUnityContainer container, IRegionManager regionManager, IMessageService messageService)
        {
            m_container = container;
            m_regionManager = regionManager;
            m_messageService = messageService;
        }

        public void RegisterView(ViewConfiguration view)
        {
            m_container.RegisterInstance(view.Id, view);
        }

        public void ShowView(string viewId, object parameter, bool singleInstance)
        {
            if (!m_container.IsRegistered<ViewConfiguration>(viewId))
            {
                m_messageService.ShowWarning("The view " + viewId + " is not registered.");
                return;
            }
            var registered = m_container.Resolve<ViewConfiguration>(viewId);
            // A copy, so the registered configuration keeps its own Id and SingleInstance. Without
            // singleInstance the Id is left null, so only a name generator can make the view reuse
            // an open one. PropertyBag is the same dictionary object as the registration's.
            var view = new ViewConfiguration
            {
                Id = singleInstance ? registered.Id : null,
                ImplementingType = registered.ImplementingType,
                ViewSecurityPolicyType = registered.ViewSecurityPolicyType,
                RequiredPermissions = registered.RequiredPermissions,
                PropertyBag = registered.PropertyBag,
                SingleInstance = singleInstance,
                ViewNameGeneratorType = registered.ViewNameGeneratorType
            };
            // The parameter travels in the properties under the key "parameter", and a PropertyBag
            // entry with that key doesn't replace it.
            ShowView(view, new Dictionary<string, object> { { "parameter", parameter } });
        }

        public void ShowView(ViewConfiguration view)
        {
            ShowView(view, new Dictionary<string, object>());
        }

        public void ShowView(ViewConfiguration view, IDictionary<string, object> properties)
        {
            if (view.PropertyBag != null)
            {
                // Copied so the caller's dictionary is left unchanged. Caller keys win over the
                // view's defaults: properties {parameter: 5} with PropertyBag {parameter: 1, mode:
                // x} give {parameter: 5, mode: x}.
                properties = new Dictionary<string, object>(properties);
                foreach (KeyValuePair<string, object> property in view.PropertyBag)
                {
                    if (!properties.ContainsKey(property.Key))
                    {
                        properties.Add(property.Key, property.Value);
                    }
                }
            }
            ShownView configuration = new ShownView(view.Id, view.SingleInstance, properties);
            // Checked before any control is built, so a denied view is never created. Type.GetType
            // with true throws when the type name can't be loaded; the same holds for the
            // generator and the implementing type.
            if (view.ViewSecurityPolicyType != null
                && !((Policies.IViewSecurityPolicy)m_container.Resolve(Type.GetType(view.ViewSecurityPolicyType, true))).HasAccess(configuration))
            {
                m_messageService.ShowWarning("You may not open this view.");
                return;
            }
            string name = view.SingleInstance ? view.Id : null;
            if (view.ViewNameGeneratorType != null)
            {
                // The generator's name replaces the Id-based one, also for single-instance views.
                name = ((IViewNameGenerator)m_container.Resolve(Type.GetType(view.ViewNameGeneratorType, true))).GetViewName(configuration);
            }

            Control control;
            // A control is reused only when the name is known, recorded and not disposed;
            // otherwise a new one is built and overwrites any disposed entry.
            if (name == null || !m_openViews.TryGetValue(name, out control) || control.IsDisposed)
            {
                control = (Control)m_container.Resolve(Type.GetType(view.ImplementingType, true));
                IConfigurable<IViewConfiguration> configurable = control as IConfigurable<IViewConfiguration>;
                if (configurable != null)
                {
                    configurable.Configure(configuration);
                }
                // Checked after Configure, which may dispose the control; such a control is
                // neither shown nor recorded.
                if (control.IsDisposed)
                {
                    return;
                }
                if (name != null)
                {
                    m_openViews[name] = control;
                }
            }
            m_regionManager.ShowInRegion(RegionManager.MainRegion, control);
        }

        public bool SaveView(object view, bool closeView)
        {
            ISaveableContent content = view as ISaveableContent;
            if (content == null)
            {
                return false;
            }
            // CanSave is asked first, and Save runs only when it succeeds. Whichever result failed
            // supplies the error message, and false is returned without closing.
            OperationResult result = content.CanSave;
            if (result.Success)
            {
                result = content.Save();
            }
            if (!result.Success)
            {
                m_messageService.ShowError(result.Message);
                return false;
            }
            Control control = view as Control;
            // Closing means disposing the control, and only after a successful save; a saveable
            // view that isn't a Control is saved but never closed.
            if (closeView && control != null)
            {
                control.Dispose();
            }
            return true;
        }

        private class ShownView : IViewConfiguration
        {
            public ShownView(string id, bool singleInstance, IDictionary<string, object> properties)
            {
                Id = id;
                SingleInstance = singleInstance;
                PropertyBag = properties;
            }

            public string Id { get; private set; }

            public bool SingleInstance { get; private set; }

            public IDictionary<string, object> PropertyBag { get; private set; }
        }
    }
}
