using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>A field of a converter of records of type T that computes its value itself.</summary>
    public interface IConverterField<T> : IConverterField
    {
        /// <summary>The type of the field's settings in Word templates; null when it has none.</summary>
        Type WordSettingsType { get; }

        /// <summary>The value of the field for the record; the settings dictionary holds what the fields of the record share.</summary>
        string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary);
    }
}
