namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>Serializes the field settings of a converter. Its members come with the parts that call them.</summary>
    public interface IConverterFieldSettingsSerializerService
    {
    }
}
