namespace Jalbeno.Core
{
    /// <summary>The colours of the program. Its members come with the parts that call them.</summary>
    public interface IColorService
    {
    }
}
