using System;

namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>A field of a converter.</summary>
    public interface IConverterField
    {
        /// <summary>Type of the field's settings (made with its parameterless constructor), or null.</summary>
        Type SettingsType { get; }
    }
}
