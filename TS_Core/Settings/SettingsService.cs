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
            DataClasses.AttributeClasses.SettingsInfo info = GetSettingsInfo(typeof(T));
            return ts_DataSetting_C.GetGlobalSetting<T>(info.Section, info.Key, null);
        }

        public void SetGlobalSetting<T>(T value) where T : class
        {
            DataClasses.AttributeClasses.SettingsInfo info = GetSettingsInfo(typeof(T));
            ts_DataSetting_C.SetGlobalSetting(info.Section, info.Key, value);
        }

        public T GetGlobalSetting<T>(DataClasses.AttributeClasses.SettingsInfo info)
        {
            return ts_DataSetting_C.GetGlobalSetting(info.Section, info.Key, default(T));
        }

        public void SetGlobalSetting<T>(DataClasses.AttributeClasses.SettingsInfo info, T value)
        {
            ts_DataSetting_C.SetGlobalSetting(info.Section, info.Key, value);
        }

        public T GetUserSetting<T>(bool createNew) where T : class, new()
        {
            DataClasses.AttributeClasses.SettingsInfo info = GetSettingsInfo(typeof(T));
            return ts_DataSetting_C.GetUserSetting<T>(info.Section, info.Key, null) ?? (createNew ? new T() : null);
        }

        public T GetUserSetting<T>(T defaultValue) where T : class
        {
            DataClasses.AttributeClasses.SettingsInfo info = GetSettingsInfo(typeof(T));
            return ts_DataSetting_C.GetUserSetting(info.Section, info.Key, defaultValue);
        }

        public void SetUserSetting<T>(T value) where T : class
        {
            DataClasses.AttributeClasses.SettingsInfo info = GetSettingsInfo(typeof(T));
            ts_DataSetting_C.SetUserSetting(info.Section, info.Key, value);
        }

        public T GetUserSetting<T>(DataClasses.AttributeClasses.SettingsInfo info, T defaultValue = default(T))
        {
            return ts_DataSetting_C.GetUserSetting(info.Section, info.Key, defaultValue);
        }

        public T GetUserSetting<T>(DataClasses.AttributeClasses.SettingsInfo info, bool useGlobalDefault) where T : class
        {
            T global = useGlobalDefault ? ts_DataSetting_C.GetGlobalSetting<T>(info.Section, info.Key, null) : null;
            return ts_DataSetting_C.GetUserSetting(info.Section, info.Key, global);
        }

        public void SetUserSetting<T>(DataClasses.AttributeClasses.SettingsInfo info, T value)
        {
            ts_DataSetting_C.SetUserSetting(info.Section, info.Key, value);
        }

        private static DataClasses.AttributeClasses.SettingsInfo GetSettingsInfo(Type type)
        {
            var info = (DataClasses.AttributeClasses.SettingsInfo)Attribute.GetCustomAttribute(type, typeof(DataClasses.AttributeClasses.SettingsInfo));
            if (info == null)
                throw new InvalidOperationException(type.FullName + " has no SettingsInfo.");
            return info;
        }
    }
}
