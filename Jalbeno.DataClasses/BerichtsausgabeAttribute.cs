using System;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// Marks a property of a data class as a field the flex export offers, under its published name
    /// (the column caption); Exportausgabe lets the export use that name for the column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BerichtsausgabeAttribute : Attribute
    {
        public BerichtsausgabeAttribute(string publishedName)
        {
            PublishedName = publishedName;
            Exportausgabe = true;
        }

        public string PublishedName { get; private set; }

        public bool Exportausgabe { get; private set; }
    }
}
