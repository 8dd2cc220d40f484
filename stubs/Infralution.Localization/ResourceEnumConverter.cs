// Stand-in for Infralution.Localization.ResourceEnumConverter (Infralution), which is not served: written from its callers.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infralution.Localization
{
    /// <summary>
    /// An enum converter whose texts come from resources: the value V of enum E is shown as the string
    /// resource "E_V" (its name, or its number when E defines none, when the resource is missing), and such texts convert back.
    /// </summary>
    public class ResourceEnumConverter : EnumConverter
    {
        private readonly ResourceManager m_resourceManager;

        public ResourceEnumConverter(Type type, ResourceManager resourceManager)
            : base(type)
        {
            m_resourceManager = resourceManager;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
            {
                // A value the enum does not define is shown by its number (as Enum.ToString gives it).
                string name = Enum.GetName(EnumType, value) ?? value.ToString();
                return m_resourceManager.GetString(EnumType.Name + "_" + name, culture) ?? name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                foreach (object member in Enum.GetValues(EnumType))
                {
                    if (text == (string)ConvertTo(context, culture, member, typeof(string)))
                    {
                        return member;
                    }
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
