/*
 * Category attribute that passes its value and this assembly's resource manager to the shared
 * base.
 */
using Jalbeno.Framework;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.Localization
{
    public class LocalizedCategoryAttribute : LocalizedCategoryAttributeBase
    {
        public LocalizedCategoryAttribute(string value)
            : base(value, Resources.ResourceManager)
        {
        }
    }
}
