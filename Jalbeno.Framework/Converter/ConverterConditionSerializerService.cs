using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Framework.Converter
{
    /// <summary>The condition serializer registered by the program start.</summary>
    public class ConverterConditionSerializerService : IConverterConditionSerializerService
    {
    }
}
