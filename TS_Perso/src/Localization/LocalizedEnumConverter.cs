/*
 * Converts values of the given enum type using texts from this assembly's resources.
 */
using System;
using Infralution.Localization;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.Localization
{
    class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(Type t) : base(t, Resources.ResourceManager) { }
    }
}
