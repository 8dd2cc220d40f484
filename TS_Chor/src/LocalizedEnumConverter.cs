/*
 * Converts enum values to display text taken from this module's resource strings.
 */
using System;
using Infralution.Localization;
using System.Resources;

namespace Jalbeno.Chor
{
    internal class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(Type t)
            : base(t, Properties.Resources.ResourceManager)
        { }
    }
}
