using System;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core.Settings
{
    /// <summary>The ISettingsService registered by the program start: settings classes stored in ts_DataSetting_C under their [SettingsInfo].</summary>
    public class SettingsService : ISettingsService
    {
        public T GetGlobalSetting<T>() where T : class
        {
            SettingsInfo info = GetSettingsInfo(typeof(T));
            return ts_DataSetting_C.GetGlobalSetting<T>(info.Section, info.Key, null);
        }

        public void SetGlobalSetting<T>(T value) where T : class
        {
            SettingsInfo info = GetSettingsInfo(typeof(T));
            ts_DataSetting_C.SetGlobalSetting(info.Section, info.Key, value);
        }

        public T GetUserSetting<T>(T defaultValue) where T : class
        {
            SettingsInfo info = GetSettingsInfo(typeof(T));
            return ts_DataSetting_C.GetUserSetting(info.Section, info.Key, defaultValue);
        }

        public T GetUserSetting<T>(SettingsInfo settingsInfo, bool useGlobalDefault) where T : class
        {
            T global = useGlobalDefault ? ts_DataSetting_C.GetGlobalSetting<T>(settingsInfo.Section, settingsInfo.Key, null) : null;
            return ts_DataSetting_C.GetUserSetting(settingsInfo.Section, settingsInfo.Key, global);
        }

        public void SetUserSetting<T>(T value) where T : class
        {
            SettingsInfo info = GetSettingsInfo(typeof(T));
            ts_DataSetting_C.SetUserSetting(info.Section, info.Key, value);
        }

        public void SetUserSetting<T>(SettingsInfo settingsInfo, T value) where T : class
        {
            ts_DataSetting_C.SetUserSetting(settingsInfo.Section, settingsInfo.Key, value);
        }

        private static SettingsInfo GetSettingsInfo(Type type)
        {
            var info = (SettingsInfo)Attribute.GetCustomAttribute(type, typeof(SettingsInfo));
            if (info == null)
                throw new InvalidOperationException(type.FullName + " has no SettingsInfo.");
            return info;
        }
    }
}
