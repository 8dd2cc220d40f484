using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The settings of a field given only by its format.</summary>
    public class ConverterFieldSetting : IConverterFieldSetting
    {
        public object Settings { get; set; }

        public string Pattern { get; set; }
    }
}
