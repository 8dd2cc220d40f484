using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Framework.Converter
{
    /// <summary>The field settings serializer registered by the program start.</summary>
    public class ConverterFieldSettingsSerializer : IConverterFieldSettingsSerializerService
    {
    }
}
