using System.ComponentModel;
using System.Resources;

namespace Jalbeno.Framework
{
    /// <summary>A display name read from a resource manager under its key (the key itself when the resource has none).</summary>
    public class LocalizedDisplayNameAttributeBase : DisplayNameAttribute
    {
        private readonly ResourceManager m_resourceManager;

        public LocalizedDisplayNameAttributeBase(string key, ResourceManager resourceManager) : base(key)
        {
            m_resourceManager = resourceManager;
        }

        public override string DisplayName
        {
            get { return m_resourceManager.GetString(DisplayNameValue) ?? DisplayNameValue; }
        }
    }
}
