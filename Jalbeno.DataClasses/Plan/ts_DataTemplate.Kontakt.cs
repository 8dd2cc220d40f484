using System.IO;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Plan
{
    public partial class ts_DataTemplate
    {
        /// <summary>Whether the template is filled by its bookmarks (not by a mail merge).</summary>
        public bool IsBookmarkType { get; private set; }

        /// <summary>The modules (flags) the template is for; none: all.</summary>
        public ts_Module Module { get; private set; }
    }
}
