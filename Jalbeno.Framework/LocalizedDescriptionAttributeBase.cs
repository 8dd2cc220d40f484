using System.ComponentModel;
using System.Resources;

namespace Jalbeno.Framework
{
    /// <summary>A description read from resources under its key (in the current UI culture).</summary>
    public class LocalizedDescriptionAttributeBase : DescriptionAttribute
    {
        private readonly ResourceManager m_resources;

        public LocalizedDescriptionAttributeBase(string key, ResourceManager resources)
            : base(key)
        {
            m_resources = resources;
        }

        public override string Description
        {
            get { return m_resources.GetString(DescriptionValue) ?? DescriptionValue; }
        }
    }
}
