namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>Settings of a field, passed to <see cref="IConverter.GetValue(string, out string, string, object)"/>.</summary>
    public interface IConverterFieldSetting
    {
        object Settings { get; set; }

        /// <summary>The format of the field's value; null or empty for the field's own.</summary>
        string Pattern { get; set; }
    }
}
