using System;

namespace Jalbeno.DataClasses
{
    /// <summary>Names a data class as the flex export offers it (a table of the export).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DataClassAttribute : Attribute
    {
        public DataClassAttribute(string publishedName)
        {
            PublishedName = publishedName;
        }

        public string PublishedName { get; private set; }
    }
}
