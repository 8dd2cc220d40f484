using System;
using System.Collections.Generic;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields.Base
{
    /// <summary>
    /// A field of a converter over data of type T: its name and description (given to the constructor or
    /// overridden), its value for the data in the setting's format, and the field's settings.
    /// </summary>
    public abstract class ConverterFieldBase<T> : IConverterField
    {
        private readonly string m_name;
        private readonly string m_description;

        protected ConverterFieldBase()
        {
        }

        protected ConverterFieldBase(string name, string description)
        {
            m_name = name;
            m_description = description;
        }

        public virtual string Name
        {
            get { return m_name; }
        }

        public virtual string Description
        {
            get { return m_description ?? string.Empty; }
        }

        /// <summary>Type of the field's settings; none by default.</summary>
        public virtual Type SettingsType
        {
            get { return null; }
        }

        public abstract string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary);

        /// <summary>The format the caller asks for in the setting; null when none.</summary>
        protected static string GetPattern(IConverterFieldSetting parameter)
        {
            return parameter == null || string.IsNullOrEmpty(parameter.Pattern) ? null : parameter.Pattern;
        }
    }
}
