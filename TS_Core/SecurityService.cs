namespace Jalbeno.Core
{
    /// <summary>The ISecurityService registered by the program start.</summary>
    public class SecurityService : ISecurityService
    {
    }
}
