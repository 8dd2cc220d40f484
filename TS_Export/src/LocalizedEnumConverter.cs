/*
 * Maps enum values to display text through this assembly's resource manager.
 */
using Infralution.Localization;

namespace Jalbeno.Export
{
    internal class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(System.Type t)
            : base(t, Properties.Resources.ResourceManager)       
        {
        }
    }
}
