using System;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// Relates the data class that declares the property (master) to the data class DataClassType
    /// (child) for the flex export: the master's column IDColumn matches the child's column
    /// RelatedColumn (columns by their published names). ForExport offers the child as a table under
    /// the master.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class TableRelationAttribute : Attribute
    {
        public TableRelationAttribute(Type dataClassType, string idColumn, string relatedColumn)
        {
            DataClassType = dataClassType;
            IDColumn = idColumn;
            RelatedColumn = relatedColumn;
            IsMaster = true;
            ForExport = true;
        }

        public Type DataClassType { get; private set; }

        public string IDColumn { get; private set; }

        public string RelatedColumn { get; private set; }

        public bool IsMaster { get; private set; }

        public bool ForExport { get; private set; }
    }
}
