namespace Jalbeno.Core.FieldConverter.Converter.Contact
{
    /// <summary>The converter factory of letters and contact mail merges: they have no tables of their own.</summary>
    public class LetterConverterFactory : NoOpConverterFactory
    {
    }
}
