using System.ComponentModel;
using System.Resources;

namespace Jalbeno.Framework
{
    /// <summary>A category read from a resource manager under its key (the key itself when the resource has none).</summary>
    public class LocalizedCategoryAttributeBase : CategoryAttribute
    {
        private readonly ResourceManager m_resourceManager;

        public LocalizedCategoryAttributeBase(string key, ResourceManager resourceManager) : base(key)
        {
            m_resourceManager = resourceManager;
        }

        protected override string GetLocalizedString(string value)
        {
            return m_resourceManager.GetString(value) ?? value;
        }
    }
}
