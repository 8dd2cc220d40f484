using System;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// Marks a property that relates its data class to DataClassType: IDColumn of the master side to
    /// RelatedColumn of the child side (IsMaster tells which side the marked class is); ForExport
    /// relations join the tables of the flex export.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class TableRelationAttribute : Attribute
    {
        public Type DataClassType { get; set; }

        public string IDColumn { get; set; }

        public string RelatedColumn { get; set; }

        public bool IsMaster { get; set; }

        public bool ForExport { get; set; }
    }
}
