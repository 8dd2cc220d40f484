using System;

namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>A field of a converter.</summary>
    public interface IConverterField
    {
        /// <summary>The name of the field in a template.</summary>
        string Name { get; }

        /// <summary>What the field gives, for the user.</summary>
        string Description { get; }

        /// <summary>Type of the field's settings (made with its parameterless constructor), or null.</summary>
        Type SettingsType { get; }
    }
}
