using System.IO;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>Gives the image of a named image field of a row.</summary>
    public interface IImageGetter<in T>
    {
        /// <summary>The image data, or null when the row has none for the field.</summary>
        Stream GetImage(T data, string fieldName);
    }
}
