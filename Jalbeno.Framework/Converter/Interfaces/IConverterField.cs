using System;

namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>A field of a converter.</summary>
    public interface IConverterField
    {
        /// <summary>The name of the field (without the converter's prefix).</summary>
        string Name { get; }

        string Description { get; }

        /// <summary>Type of the field's settings (made with its parameterless constructor), or null.</summary>
        Type SettingsType { get; }
    }
}
