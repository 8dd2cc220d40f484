namespace Jalbeno.Core
{
    /// <summary>The IColorService registered by the program start.</summary>
    public class ColorService : IColorService
    {
    }
}
