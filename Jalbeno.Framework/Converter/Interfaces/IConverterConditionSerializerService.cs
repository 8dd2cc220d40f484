namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>Serializes the conditions of a converter. Its members come with the parts that call them.</summary>
    public interface IConverterConditionSerializerService
    {
    }
}
