using System.ComponentModel;
using System.Resources;

namespace Jalbeno.Framework
{
    /// <summary>A description read from a resource manager under its key (the key itself when the resource has none).</summary>
    public class LocalizedDescriptionAttributeBase : DescriptionAttribute
    {
        private readonly ResourceManager m_resourceManager;

        public LocalizedDescriptionAttributeBase(string key, ResourceManager resourceManager) : base(key)
        {
            m_resourceManager = resourceManager;
        }

        public override string Description
        {
            get { return m_resourceManager.GetString(DescriptionValue) ?? DescriptionValue; }
        }
    }
}
