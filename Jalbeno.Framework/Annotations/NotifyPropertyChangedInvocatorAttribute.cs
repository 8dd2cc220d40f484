using System;

namespace Jalbeno.Framework.Annotations
{
    /// <summary>Marks the method that raises PropertyChanged (a code-analysis annotation).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
