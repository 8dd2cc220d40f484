namespace Jalbeno.Core
{
    /// <summary>
    /// A view a module offers: the control (or form) named by ImplementingType (assembly-qualified); the
    /// type named by ViewNameGeneratorType, when given, names each view opened (one view per name).
    /// </summary>
    public class ViewConfiguration
    {
        public string Id { get; set; }

        public string ImplementingType { get; set; }

        public string ViewSecurityPolicyType { get; set; }

        /// <summary>Whether the view is meant to open once (handed to its IViewNameGenerator).</summary>
        public bool SingleInstance { get; set; }

        /// <summary>The IViewNameGenerator (assembly-qualified, "Outer+Nested" for a nested class) that names the view's instances.</summary>
        public string ViewNameGeneratorType { get; set; }

        /// <summary>Values handed to every view of this configuration (those of the command showing it win).</summary>
        public System.Collections.Generic.IDictionary<string, object> PropertyBag { get; set; }
    }
}
