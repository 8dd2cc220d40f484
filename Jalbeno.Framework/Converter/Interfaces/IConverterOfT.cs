namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>A converter over rows of type T, giving the row of its current record.</summary>
    public interface IConverter<out T> : IConverter
    {
        T Current { get; }
    }
}
