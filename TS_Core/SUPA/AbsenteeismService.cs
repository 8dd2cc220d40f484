using Jalbeno.Core.Interfaces;

namespace Jalbeno.Core.SUPA
{
    /// <summary>The IAbsenteeismService registered by the program start.</summary>
    public class AbsenteeismService : IAbsenteeismService
    {
    }
}
