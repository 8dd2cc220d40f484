namespace Jalbeno.Core.Settings
{
    /// <summary>Settings of the program.</summary>
    public interface ISettingsService
    {
        /// <summary>The global setting stored under the [SettingsInfo] of T; null when none is stored.</summary>
        T GetGlobalSetting<T>() where T : class;

        /// <summary>Stores the setting for all users under the [SettingsInfo] of T.</summary>
        void SetGlobalSetting<T>(T value) where T : class;

        /// <summary>The setting of the logged-in user under the section and key of info; defaultValue when none is stored.</summary>
        T GetUserSetting<T>(SettingsInfo info, T defaultValue = default(T));

        /// <summary>The setting of the logged-in user under the section and key; without one the global setting when useGlobalDefault, else null.</summary>
        T GetUserSetting<T>(SettingsInfo info, bool useGlobalDefault) where T : class;

        /// <summary>The setting of the logged-in user under the section and key; without one the global setting when useGlobalDefault (and there is one), else defaultValue.</summary>
        T GetUserSetting<T>(SettingsInfo info, T defaultValue, bool useGlobalDefault);

        /// <summary>The setting for all users under the section and key of info; the default of T when none is stored.</summary>
        T GetGlobalSetting<T>(SettingsInfo info);

        /// <summary>Stores the setting for all users under the section and key of info.</summary>
        void SetGlobalSetting<T>(SettingsInfo info, T value);

        /// <summary>Stores the setting of the logged-in user under the section and key of info.</summary>
        void SetUserSetting<T>(SettingsInfo info, T value);

        /// <summary>The current user's setting stored under the [SettingsInfo] of T; without one the global setting when useGlobalDefault, else null.</summary>
        T GetUserSetting<T>(bool useGlobalDefault) where T : class, new();

        /// <summary>The current user's setting stored under the [SettingsInfo] of T; the given default when none is stored.</summary>
        T GetUserSetting<T>(T defaultValue) where T : class;

        /// <summary>Stores the current user's setting under the [SettingsInfo] of T.</summary>
        void SetUserSetting<T>(T value) where T : class;
    }
}
