using System;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.DataClasses;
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

        public T GetGlobalSetting<T>(SettingsInfo info)
        {
            return ts_DataSetting_C.GetGlobalSetting(info.Section, info.Key, default(T));
        }

        public void SetGlobalSetting<T>(SettingsInfo info, T value)
        {
            ts_DataSetting_C.SetGlobalSetting(info.Section, info.Key, value);
        }

        public T GetUserSetting<T>(bool createNew) where T : class, new()
        {
            SettingsInfo info = GetSettingsInfo(typeof(T));
            return ts_DataSetting_C.GetUserSetting<T>(info.Section, info.Key, null) ?? (createNew ? new T() : null);
        }

        public void SetUserSetting<T>(T value) where T : class
        {
            SettingsInfo info = GetSettingsInfo(typeof(T));
            ts_DataSetting_C.SetUserSetting(info.Section, info.Key, value);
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
