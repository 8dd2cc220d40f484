using System;
using System.Data.Common;

namespace Jalbeno.DataClasses
{
    public partial class ts_DataSetting
    {
        /// <summary>The key of the setting (its KeyName).</summary>
        public string Key
        {
            get { return KeyName; }
            set { KeyName = value; }
        }

        /// <summary>The value of the setting (its Value).</summary>
        public string Wert
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>Saves the setting; false with the database's message when it refuses.</summary>
        public bool Save(out string message)
        {
            message = string.Empty;
            try
            {
                Save();
                return true;
            }
            catch (DbException exception)
            {
                message = exception.Message;
                return false;
            }
        }
    }
}
