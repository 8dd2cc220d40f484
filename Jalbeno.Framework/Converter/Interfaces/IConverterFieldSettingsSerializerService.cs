using System;

namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>Writes the settings of a field (an object of its settings type) as text and reads them back.</summary>
    public interface IConverterFieldSettingsSerializerService
    {
        /// <summary>The settings of the type the given ones hold (an IConverterFieldSetting's Settings, their text or themselves); new ones when they hold none.</summary>
        object GetSettingsObject(object settings, Type settingsType);

        string GetSettingsString(object settings, Type settingsType);
    }
}
