namespace Jalbeno.Core
{
    /// <summary>A view a module offers: the control (or form) named by ImplementingType (assembly-qualified).</summary>
    public class ViewConfiguration : Commands.IViewConfiguration
    {
        public string Id { get; set; }

        public string ImplementingType { get; set; }

        public string ViewSecurityPolicyType { get; set; }
    }
}
