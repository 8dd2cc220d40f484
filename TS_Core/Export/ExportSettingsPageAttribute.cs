using System;

namespace Jalbeno.Core.Export
{
    /// <summary>A settings page (by its assembly-qualified type name) of an export, shown in the order of OrderIndex.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ExportSettingsPageAttribute : Attribute
    {
        public ExportSettingsPageAttribute(string pageTypeName, int orderIndex)
        {
            PageTypeName = pageTypeName;
            OrderIndex = orderIndex;
        }

        public string PageTypeName { get; private set; }

        public int OrderIndex { get; private set; }
    }
}
