using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>
    /// The settings under one section and key: the global one and those of single users. The static
    /// members read and write settings through ts_evt.aktConnection; values are stored as invariant text.
    /// </summary>
    public class ts_DataSetting_C : List<ts_DataSetting>
    {
        public ts_DataSetting_C(TsDBA connection, string section, string keyName)
        {
            AddRange(connection.Load(ts_DataSetting.SelectSql + " WHERE Section = @p0 AND KeyName = @p1",
                record => new ts_DataSetting(connection, record), section, keyName));
        }

        public static T GetGlobalSetting<T>(string section, string keyName, T defaultValue)
        {
            ts_DataSetting setting = new ts_DataSetting_C(ts_evt.aktConnection, section, keyName).FirstOrDefault(s => s.UserName == null);
            if (setting == null || setting.Value == null)
            {
                return defaultValue;
            }
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(setting.Value);
        }

        public static void SetGlobalSetting<T>(string section, string keyName, T value)
        {
            ts_DataSetting setting = new ts_DataSetting_C(ts_evt.aktConnection, section, keyName).FirstOrDefault(s => s.UserName == null)
                                     ?? new ts_DataSetting(ts_evt.aktConnection) { Section = section, KeyName = keyName };
            setting.Value = value == null ? null : TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
            setting.Save();
        }
    }
}
