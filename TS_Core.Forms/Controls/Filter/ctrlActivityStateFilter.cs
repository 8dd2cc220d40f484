using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The activity states to filter by; a node's name is the state's name.</summary>
    public class ctrlActivityStateFilter : FilterTreeView
    {
        /// <summary>The checked states; setting checks exactly the given states.</summary>
        public IEnumerable<ts_AuffStatus> CheckedStates
        {
            get { return CheckedNodes().Select(n => (ts_AuffStatus)n.Tag).ToList(); }
            set { ActiveNodeNames = value == null ? null : value.Select(s => s.ToString()).ToList(); }
        }

        protected override void Fill()
        {
            foreach (ts_AuffStatus state in Enum.GetValues(typeof(ts_AuffStatus)))
                AddNode(state.ToString(), state.ToString(), state);
        }
    }
}
