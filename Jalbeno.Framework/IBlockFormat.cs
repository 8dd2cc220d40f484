using System.Drawing;

namespace Jalbeno.Framework
{
    /// <summary>An appointment drawn as a colored bar in a calendar day rather than as text.</summary>
    public interface IBlockFormat
    {
        Color BlockBackColor { get; }
    }
}
