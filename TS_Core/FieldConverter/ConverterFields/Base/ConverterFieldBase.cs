using System;
using System.Collections.Generic;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields.Base
{
    /// <summary>A field of a converter over data of type T: its value for the data and the field's settings.</summary>
    public abstract class ConverterFieldBase<T> : IConverterField
    {
        public abstract string Name { get; }

        /// <summary>Type of the field's settings; none by default.</summary>
        public virtual Type SettingsType
        {
            get { return null; }
        }

        public abstract string Description { get; }

        public abstract string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary);
    }
}
