using System.Collections.Generic;
using System.Resources;

namespace Jalbeno.Core.Services
{
    public class ResourceService : IResourceService
    {
        private readonly List<ResourceManager> m_resourceManagers = new List<ResourceManager>();

        public void RegisterStringResources(ResourceManager resourceManager)
        {
            if (!m_resourceManagers.Contains(resourceManager))
            {
                m_resourceManagers.Add(resourceManager);
            }
        }

        public string GetString(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            foreach (ResourceManager resourceManager in m_resourceManagers)
            {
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
