using System;

namespace Jalbeno.Core.Forms.Regions
{
    /// <summary>Names a view class: its id, its caption and the permissions it needs.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ViewInfoAttribute : Attribute
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string RequiredPermissions { get; set; }
    }
}
