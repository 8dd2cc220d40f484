/*
 * Description attribute that passes its path and this assembly's resources to the shared base.
 */
using Jalbeno.Framework;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.Localization
{
    public class LocalizedDescriptionAttribute : LocalizedDescriptionAttributeBase
    {
        public LocalizedDescriptionAttribute(string path) : base(path, Resources.ResourceManager) { }
    }
}
