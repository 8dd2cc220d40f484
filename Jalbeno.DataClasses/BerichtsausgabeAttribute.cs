using System;

namespace Jalbeno.DataClasses
{
    /// <summary>Marks a property of a data class for the report and flex export output, under PublishedName (the property's name when empty).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BerichtsausgabeAttribute : Attribute
    {
        public BerichtsausgabeAttribute()
        {
            PublishedName = string.Empty;
            Exportausgabe = true;
        }

        public string PublishedName { get; set; }

        /// <summary>Whether the flex export offers the property.</summary>
        public bool Exportausgabe { get; set; }
    }
}
