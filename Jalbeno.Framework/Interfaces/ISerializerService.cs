namespace Jalbeno.Framework.Interfaces
{
    /// <summary>Serializes objects to text and back. Its members come with the parts that call them.</summary>
    public interface ISerializerService
    {
    }
}
