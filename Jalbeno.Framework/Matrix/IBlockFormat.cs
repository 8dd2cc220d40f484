using System.Drawing;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>An appointment drawn as a block of its own color.</summary>
    public interface IBlockFormat
    {
        Color BlockBackColor { get; }
    }
}
