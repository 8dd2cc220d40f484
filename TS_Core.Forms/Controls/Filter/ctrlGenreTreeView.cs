using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The genres of productions to filter by; a node's name is the genre's key.</summary>
    public class ctrlGenreTreeView : FilterTreeView
    {
        /// <summary>The checked genres; null when none is checked (no genre filter).</summary>
        public List<ts_DataTyp> Genres
        {
            get { return HasCheckedNodes ? CheckedNodes().Select(n => (ts_DataTyp)n.Tag).ToList() : null; }
        }

        protected override void Fill()
        {
            foreach (ts_DataTyp genre in new ts_DataTyp_C(ts_evt.aktConnection).OrderBy(g => g.Name))
                AddNode(genre.Value.ToString(), genre.Name, genre);
        }
    }
}
