/*
 * Converts enum values of a given type to and from display text held in the project's Resources.
 */
using System;
using Infralution.Localization;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt
{
    class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(Type t) : base(t, Resources.ResourceManager)
        {
        }
    }
}
