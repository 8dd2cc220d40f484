/*
 * Maps typed settings classes onto the section/key store of ts_DataSetting_C. The typed overloads
 * read the section and key from the SettingsInfoAttribute on T through GetSettingsInfo. The
 * SettingsInfo overloads use info.StoredSection and info.Key directly. When a user read should
 * fall back to the global value, the global value is read first and handed to the user read as its
 * default, so the global store is only touched when useGlobalDefault is true.
 */
using System;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core.Settings
{
    /// <summary>The ISettingsService registered by the program start: settings classes stored in ts_DataSetting_C under their [SettingsInfo].</summary>
    public class SettingsService : ISettingsService
    {
        public T GetGlobalSetting<T>() where T : class
        {
            DataClasses.AttributeClasses.SettingsInfoAttribute info = GetSettingsInfo(typeof(T));
            return ts_DataSetting_C.GetGlobalSetting<T>(info.Section, info.Key, null);
        }

        public void SetGlobalSetting<T>(T value) where T : class
        {
            DataClasses.AttributeClasses.SettingsInfoAttribute info = GetSettingsInfo(typeof(T));
            ts_DataSetting_C.SetGlobalSetting(info.Section, info.Key, value);
        }

        public T GetUserSetting<T>(bool useGlobalDefault) where T : class, new()
        {
            DataClasses.AttributeClasses.SettingsInfoAttribute info = GetSettingsInfo(typeof(T));
            // The global read itself gets null as its default, so with no global value either, the
            // user read is given null as its default.
            T global = useGlobalDefault ? ts_DataSetting_C.GetGlobalSetting<T>(info.Section, info.Key, null) : null;
            return ts_DataSetting_C.GetUserSetting(info.Section, info.Key, global);
        }

        public T GetUserSetting<T>(T defaultValue) where T : class
        {
            DataClasses.AttributeClasses.SettingsInfoAttribute info = GetSettingsInfo(typeof(T));
            return ts_DataSetting_C.GetUserSetting(info.Section, info.Key, defaultValue);
        }

        public void SetUserSetting<T>(T value) where T : class
        {
            DataClasses.AttributeClasses.SettingsInfoAttribute info = GetSettingsInfo(typeof(T));
            ts_DataSetting_C.SetUserSetting(info.Section, info.Key, value);
        }

        /// <summary>
        /// Unlike the typed overloads this one has no class constraint, so for a value type the
        /// omitted default is that type's zero value.
        /// </summary>
        public T GetUserSetting<T>(SettingsInfo info, T defaultValue = default(T))
        {
            return ts_DataSetting_C.GetUserSetting(info.StoredSection, info.Key, defaultValue);
        }

        public T GetUserSetting<T>(SettingsInfo info, bool useGlobalDefault) where T : class
        {
            T global = useGlobalDefault ? ts_DataSetting_C.GetGlobalSetting<T>(info.StoredSection, info.Key, null) : null;
            return ts_DataSetting_C.GetUserSetting(info.StoredSection, info.Key, global);
        }

        public T GetUserSetting<T>(SettingsInfo info, T defaultValue, bool useGlobalDefault)
        {
            // The caller's default is passed through the global read, and that result becomes the
            // user read's default. Without useGlobalDefault the global store is not read at all
            // and defaultValue goes straight to the user read.
            T fallback = useGlobalDefault ? ts_DataSetting_C.GetGlobalSetting(info.StoredSection, info.Key, defaultValue) : defaultValue;
            return ts_DataSetting_C.GetUserSetting(info.StoredSection, info.Key, fallback);
        }

        public T GetGlobalSetting<T>(SettingsInfo info)
        {
            // For a reference type T, default(T) is null; for a value type it is zero.
            return ts_DataSetting_C.GetGlobalSetting(info.StoredSection, info.Key, default(T));
        }

        public void SetGlobalSetting<T>(SettingsInfo info, T value)
        {
            ts_DataSetting_C.SetGlobalSetting(info.StoredSection, info.Key, value);
        }

        public void SetUserSetting<T>(SettingsInfo info, T value)
        {
            ts_DataSetting_C.SetUserSetting(info.StoredSection, info.Key, value);
        }

        /// <summary>
        /// Every typed overload depends on this lookup. A settings class without the attribute
        /// therefore fails on each call with InvalidOperationException instead of reading some
        /// section.
        /// </summary>
        private static DataClasses.AttributeClasses.SettingsInfoAttribute GetSettingsInfo(Type type)
        {
            var info = (DataClasses.AttributeClasses.SettingsInfoAttribute)Attribute.GetCustomAttribute(type, typeof(DataClasses.AttributeClasses.SettingsInfoAttribute));
            if (info == null)
                throw new InvalidOperationException(type.FullName + " has no SettingsInfo.");
            return info;
        }
    }
}
