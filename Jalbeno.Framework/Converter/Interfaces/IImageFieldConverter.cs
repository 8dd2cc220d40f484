using System.IO;

namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>Gives images of named fields record by record, beside an <see cref="IConverter"/>.</summary>
    public interface IImageFieldConverter
    {
        /// <summary>The image data of the field in the current record, or null.</summary>
        Stream GetImage(string fieldName);
        bool MoveNext();
    }
}
