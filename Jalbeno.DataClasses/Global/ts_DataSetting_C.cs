using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// The settings under one section and key: the global one and those of single users. The static
    /// members read and write settings through ts_evt.aktConnection; values are stored as invariant text,
    /// or as XML where the type has no conversion from text.
    /// </summary>
    public partial class ts_DataSetting_C : List<ts_DataSetting>
    {
        public ts_DataSetting_C(TsDBA connection, string section, string keyName)
        {
            AddRange(connection.Load(ts_DataSetting.SelectSql + " WHERE Section = @p0 AND KeyName = @p1",
                record => new ts_DataSetting(connection, record), section, keyName));
        }

        public static T GetGlobalSetting<T>(string section, string keyName, T defaultValue)
        {
            return GetSetting(section, keyName, null, defaultValue);
        }

        /// <summary>The global setting; the default of T when none is stored.</summary>
        public static T GetGlobalSetting<T>(string section, string keyName)
        {
            return GetGlobalSetting(section, keyName, default(T));
        }

        /// <summary>Deletes the setting under section and key (global and per user).</summary>
        public static void DeleteSetting(string section, string keyName)
        {
            ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM Setting WHERE Section = @p0 AND KeyName = @p1", section, keyName);
        }

        /// <summary>The keys of the global settings of the section, ordered.</summary>
        public static IList<string> GetKeysOfSection(string section)
        {
            return ts_evt.aktConnection.Load("SELECT DISTINCT KeyName FROM Setting WHERE Section = @p0 AND UserName IS NULL ORDER BY KeyName", record => record.GetString(0), section);
        }

        public static void SetGlobalSetting<T>(string section, string keyName, T value)
        {
            SetSetting(section, keyName, null, value);
        }

        /// <summary>The setting of the session's user (the login of ts_evt.aktConnection).</summary>
        public static T GetUserSetting<T>(string section, string keyName, T defaultValue = default(T))
        {
            return GetSetting(section, keyName, ts_evt.aktConnection.UserName, defaultValue);
        }

        /// <summary>Stores the setting for the logged-in user.</summary>
        public static void SetUserSetting<T>(string section, string keyName, T value)
        {
            SetSetting(section, keyName, ts_evt.aktConnection.UserName, value);
        }

        private static T GetSetting<T>(string section, string keyName, string userName, T defaultValue)
        {
            ts_DataSetting setting = new ts_DataSetting_C(ts_evt.aktConnection, section, keyName).FirstOrDefault(s => s.UserName == userName);
            if (setting == null || setting.Value == null)
            {
                return defaultValue;
            }
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            if (!converter.CanConvertFrom(typeof(string)))
            {
                using (var reader = new StringReader(setting.Value))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            return (T)converter.ConvertFromInvariantString(setting.Value);
        }

        private static void SetSetting<T>(string section, string keyName, string userName, T value)
        {
            ts_DataSetting setting = new ts_DataSetting_C(ts_evt.aktConnection, section, keyName).FirstOrDefault(s => s.UserName == userName)
                                     ?? new ts_DataSetting(ts_evt.aktConnection) { Section = section, KeyName = keyName, UserName = userName };
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            if (value != null && !converter.CanConvertFrom(typeof(string)))
            {
                using (var writer = new StringWriter())
                {
                    new XmlSerializer(typeof(T)).Serialize(writer, value);
                    setting.Value = writer.ToString();
                }
            }
            else
            {
                setting.Value = value == null ? null : converter.ConvertToInvariantString(value);
            }
            setting.Save();
        }
    }
}
