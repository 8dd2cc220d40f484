using System;

namespace Jalbeno.DataClasses.AttributeClasses
{
    /// <summary>
    /// Marks a master data collection type with its display name: the string DisplayNameResourceName
    /// of the resources ResourceType (several names separated by '|'), for the modules ShowInModule
    /// (0 for all).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MasterDataTypeInfoAttribute : Attribute
    {
        public Type ResourceType { get; set; }

        public string DisplayNameResourceName { get; set; }

        public ts_Module ShowInModule { get; set; }
    }
}
