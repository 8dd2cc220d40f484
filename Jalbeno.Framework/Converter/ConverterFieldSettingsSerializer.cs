/*
 * Turns field settings into an object of the requested type, or into XML text, using
 * XmlSerializer.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Framework.Converter
{
    /// <summary>The field settings serializer registered by the program start: the settings as XML.</summary>
    public class ConverterFieldSettingsSerializer : IConverterFieldSettingsSerializerService
    {
        public object GetSettingsObject(object settings, Type settingsType)
        {
            // A wrapped IConverterFieldSetting is unwrapped to its Settings value before the type
            // check.
            var setting = settings as IConverterFieldSetting;
            if (setting != null)
                settings = setting.Settings;
            // An object that already has the requested type is returned as it is.
            if (settingsType.IsInstanceOfType(settings))
                return settings;
            var text = settings as string;
            // Null, empty or non-string input gives a new instance from the type's parameterless
            // constructor; only non-empty text is deserialized.
            return string.IsNullOrEmpty(text) ? Activator.CreateInstance(settingsType) : new XmlSerializer(settingsType).Deserialize(new StringReader(text));
        }

        public string GetSettingsString(object settings, Type settingsType)
        {
            var writer = new StringWriter();
            new XmlSerializer(settingsType).Serialize(writer, settings);
            return writer.ToString();
        }
    }
}
