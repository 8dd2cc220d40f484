/*
 * Enum type converter that takes the display texts for an enum from this assembly's resource
 * strings.
 */
using System;
using Infralution.Localization;
using Jalbeno.Order.Properties;

namespace Jalbeno.Order {
    class LocalizedEnumConverter : ResourceEnumConverter {
        public LocalizedEnumConverter(Type t) : base(t, Resources.ResourceManager) {
        }
    }
}
