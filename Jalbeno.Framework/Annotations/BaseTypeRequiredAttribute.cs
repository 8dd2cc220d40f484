using System;

namespace Jalbeno.Framework.Annotations
{
    /// <summary>Code annotation for static analysis: the marked attribute belongs on subtypes of BaseType. No effect at run time.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        public BaseTypeRequiredAttribute(Type baseType)
        {
            BaseType = baseType;
        }

        public Type BaseType { get; private set; }
    }
}
