using System.Collections.Generic;

namespace Jalbeno.Core.Actions
{
    /// <summary>
    /// An entry of a menu or toolbar: it sits under the action named by ParentId ("mainmenu" and
    /// "maintoolbar" are the roots of the main window), sorted by OrderIndex, labelled with the string
    /// resource LabelId, and executes the command CommandId with CommandParameters.
    /// </summary>
    public class ActionConfiguration
    {
        public string Id { get; set; }

        public string ParentId { get; set; }

        public string LabelId { get; set; }

        public string IconId { get; set; }

        public int OrderIndex { get; set; }

        public ActionStyle Style { get; set; }

        public string CommandId { get; set; }

        public Dictionary<string, string> CommandParameters { get; set; }
    }
}
