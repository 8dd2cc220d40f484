namespace Jalbeno.Framework.Converter
{
    /// <summary>Setting of one part of a list field's content.</summary>
    public class ConverterFieldContentSetting
    {
    }
}
