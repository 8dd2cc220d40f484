using System;
using System.Collections.Generic;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>The base of the fields whose value a function of the caller reads from the data; the subclasses format it.</summary>
    public abstract class ConverterFieldBase<T> : IConverterField<T>
    {
        protected ConverterFieldBase(string name, string description)
        {
            Name = name;
            Description = description ?? string.Empty;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public virtual Type SettingsType
        {
            get { return null; }
        }

        public abstract string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary);

        /// <summary>The pattern the caller asks for (null when none).</summary>
        protected static string GetPattern(IDictionary<string, object> settingsDictionary)
        {
            object pattern;
            return settingsDictionary != null && settingsDictionary.TryGetValue("pattern", out pattern) && !string.IsNullOrEmpty(pattern as string) ? (string)pattern : null;
        }
    }
}
