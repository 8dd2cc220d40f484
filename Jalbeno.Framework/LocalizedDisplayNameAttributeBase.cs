using System.ComponentModel;
using System.Resources;

namespace Jalbeno.Framework
{
    /// <summary>A display name read from resources under its key (in the current UI culture).</summary>
    public class LocalizedDisplayNameAttributeBase : DisplayNameAttribute
    {
        private readonly ResourceManager m_resources;

        public LocalizedDisplayNameAttributeBase(string key, ResourceManager resources)
            : base(key)
        {
            m_resources = resources;
        }

        public override string DisplayName
        {
            get { return m_resources.GetString(DisplayNameValue) ?? DisplayNameValue; }
        }
    }
}
