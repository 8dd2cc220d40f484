/*
 * Pairs a resource path with this project's resource manager for localized display names.
 */
namespace Jalbeno.Kontakt
{
    public class LocalizedDisplayNameAttribute : Framework.LocalizedDisplayNameAttributeBase
    {
        public LocalizedDisplayNameAttribute(string path)
            : base(path, Jalbeno.Kontakt.Properties.Resources.ResourceManager)
        {
        }
    }
}
