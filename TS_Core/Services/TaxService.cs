using Jalbeno.Core.Interfaces;

namespace Jalbeno.Core.Services
{
    /// <summary>The ITaxService registered by the program start.</summary>
    public class TaxService : ITaxService
    {
    }
}
