/*
 * Pairs a resource path with this project's resource manager for localized descriptions.
 */
namespace Jalbeno.Kontakt
{
    internal class LocalizedDescriptionAttribute : Framework.LocalizedDescriptionAttributeBase
    {
        public LocalizedDescriptionAttribute(string path)
            : base(path, Jalbeno.Kontakt.Properties.Resources.ResourceManager)
        {
        }
    }
}
