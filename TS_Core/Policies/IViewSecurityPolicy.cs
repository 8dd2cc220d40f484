using Jalbeno.Core.Commands;

namespace Jalbeno.Core.Policies
{
    /// <summary>Decides whether the user may open a view (named by ViewConfiguration.ViewSecurityPolicyType).</summary>
    public interface IViewSecurityPolicy
    {
        bool HasAccess(IViewConfiguration viewConfiguration);
    }
}
