/*
 * Converts enum values of the given type to display text using this assembly's resource strings.
 */
using Infralution.Localization;

namespace Jalbeno.Perso.Forms
{
    internal class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(System.Type t)
            : base(t, Jalbeno.Perso.Forms.Properties.Resources.ResourceManager)
        {
        }
    }
}
