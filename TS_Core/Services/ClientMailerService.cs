using Jalbeno.Core.Interfaces;

namespace Jalbeno.Core.Services
{
    /// <summary>The IMailerService registered by the program start.</summary>
    public class ClientMailerService : IMailerService
    {
    }
}
