/*
 * Keeps resource managers in registration order and answers a string id from the first one that
 * has it.
 */
using System.Collections.Generic;
using System.Resources;

namespace Jalbeno.Core.Services
{
    public class ResourceService : IResourceService
    {
        private readonly List<ResourceManager> m_resourceManagers = new List<ResourceManager>();

        /// <summary>TS_Core's own resources come first: they hold the labels of the actions TS_Core declares (the main menus).</summary>
        public ResourceService()
        {
            RegisterStringResources(Properties.Resources.ResourceManager);
        }

        public void RegisterStringResources(ResourceManager resourceManager)
        {
            // A manager registered twice is kept once, at its first place.
            if (!m_resourceManagers.Contains(resourceManager))
            {
                m_resourceManagers.Add(resourceManager);
            }
        }

        public string GetString(string id)
        {
            // Null or empty ids return null without asking any manager.
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            foreach (ResourceManager resourceManager in m_resourceManagers)
            {
                // Uses the current UI culture; an id found in an earlier manager can't be
                // overridden by a later one.
                string value = resourceManager.GetString(id);
                if (value != null)
                {
                    return value;
                }
            }
            return null;
        }
    }
}
