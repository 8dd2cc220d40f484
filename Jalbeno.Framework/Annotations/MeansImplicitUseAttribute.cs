using System;

namespace Jalbeno.Framework.Annotations
{
    /// <summary>Code annotation for static analysis: what the marked attribute is applied to counts as used. No effect at run time.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class MeansImplicitUseAttribute : Attribute
    {
    }
}
