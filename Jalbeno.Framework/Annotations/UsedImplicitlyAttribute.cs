using System;

namespace Jalbeno.Framework.Annotations
{
    /// <summary>Code annotation for static analysis; no effect at run time.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
        public UsedImplicitlyAttribute()
        {
        }

        public UsedImplicitlyAttribute(ImplicitUseTargetFlags targetFlags)
        {
        }
    }
}
