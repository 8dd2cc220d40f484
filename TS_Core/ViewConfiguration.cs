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

        /// <summary>The permissions the view names (comma separated).</summary>
        public string RequiredPermissions { get; set; }

        /// <summary>Values every instance of the view is shown with (the show command's values come on top).</summary>
        public System.Collections.Generic.IDictionary<string, object> PropertyBag { get; set; }

        /// <summary>Whether the view is meant to open once (handed to its IViewNameGenerator).</summary>
        public bool SingleInstance { get; set; }

        /// <summary>The IViewNameGenerator (assembly-qualified, "Outer+Nested" for a nested class) that names the view's instances.</summary>
        public string ViewNameGeneratorType { get; set; }
    }
}
