using System;

namespace Jalbeno.DataClasses
{
    /// <summary>Marks a data class for the flex export, shown under PublishedName.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DataClassAttribute : Attribute
    {
        public string PublishedName { get; set; }
    }
}
