namespace Jalbeno.Core
{
    /// <summary>
    /// A view a module offers: the control (or form) named by ImplementingType (assembly-qualified); the
    /// type named by ViewNameGeneratorType, when given, names each view opened (one view per name).
    /// </summary>
    public class ViewConfiguration
    {
        public string Id { get; set; }

        public string ViewNameGeneratorType { get; set; }

        public string ImplementingType { get; set; }

        public string ViewSecurityPolicyType { get; set; }
    }
}
