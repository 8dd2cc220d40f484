namespace Jalbeno.Core.Interfaces
{
    /// <summary>Tax rates. Its members come with the parts that call them.</summary>
    public interface ITaxService
    {
    }
}
