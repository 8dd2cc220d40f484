using System;

namespace Jalbeno.Framework.Annotations
{
    /// <summary>Marks a type or member meant for use outside its assembly, even where nothing calls it yet.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PublicAPIAttribute : Attribute
    {
    }
}
