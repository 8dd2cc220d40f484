using System.Collections.Generic;

namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>A field of a converter of data of type T: its text for one data object.</summary>
    public interface IConverterField<in T> : IConverterField
    {
        /// <summary>
        /// The text of the field for the data; the settings dictionary holds the format pattern the
        /// caller asks for under "pattern".
        /// </summary>
        string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary);
    }
}
