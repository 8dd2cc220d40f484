using System;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>A field of a converter of rows of type T: its name and description, and its value for a row.</summary>
    public abstract class ConverterFieldBase<T> : IConverterField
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

        /// <summary>The value of the field for the row, in the setting's format.</summary>
        public abstract string GetValue(T data, IConverterFieldSetting setting);
    }
}
