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

        /// <summary>The setting of the logged-in user under the section and key of info; defaultValue when none is stored.</summary>
        T GetUserSetting<T>(Jalbeno.DataClasses.AttributeClasses.SettingsInfo info, T defaultValue = default(T));

        /// <summary>The setting of the logged-in user under the section and key; without one the global setting when useGlobalDefault, else null.</summary>
        T GetUserSetting<T>(Jalbeno.DataClasses.AttributeClasses.SettingsInfo info, bool useGlobalDefault) where T : class;

        /// <summary>Stores the setting of the logged-in user under the section and key of info.</summary>
        void SetUserSetting<T>(Jalbeno.DataClasses.AttributeClasses.SettingsInfo info, T value);

        /// <summary>The global setting stored under the section and key; default(T) when none is stored.</summary>
        T GetGlobalSetting<T>(Jalbeno.DataClasses.AttributeClasses.SettingsInfo info);

        void SetGlobalSetting<T>(Jalbeno.DataClasses.AttributeClasses.SettingsInfo info, T value);

        /// <summary>The current user's setting stored under the [SettingsInfo] of T; a new T when none is stored and createNew is set, else null.</summary>
        T GetUserSetting<T>(bool createNew) where T : class, new();

        /// <summary>The current user's setting stored under the [SettingsInfo] of T; the given default when none is stored.</summary>
        T GetUserSetting<T>(T defaultValue) where T : class;

        void SetUserSetting<T>(T value) where T : class;
    }
}
