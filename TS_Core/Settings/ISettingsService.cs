using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Core.Settings
{
    /// <summary>Settings of the program. Its members come with the parts that call them.</summary>
    public interface ISettingsService
    {
        /// <summary>The global setting stored under the [SettingsInfo] of T; null when none is stored.</summary>
        T GetGlobalSetting<T>() where T : class;

        /// <summary>Stores the setting for all users under the [SettingsInfo] of T.</summary>
        void SetGlobalSetting<T>(T value) where T : class;

        /// <summary>The setting of the current user stored under the [SettingsInfo] of T; the given default when none is stored.</summary>
        T GetUserSetting<T>(T defaultValue) where T : class;

        /// <summary>The setting of the current user stored under the info; with useGlobalDefault the global one when the user has none, else null.</summary>
        T GetUserSetting<T>(SettingsInfo settingsInfo, bool useGlobalDefault) where T : class;

        /// <summary>Stores the setting for the current user under the [SettingsInfo] of T.</summary>
        void SetUserSetting<T>(T value) where T : class;

        /// <summary>Stores the setting for the current user under the info.</summary>
        void SetUserSetting<T>(SettingsInfo settingsInfo, T value) where T : class;
    }
}
