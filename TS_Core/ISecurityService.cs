namespace Jalbeno.Core
{
    /// <summary>The permissions of the logged-in user. Its members come with the parts that call them.</summary>
    public interface ISecurityService
    {
    }
}
