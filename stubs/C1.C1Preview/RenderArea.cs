// Stand-in for C1.C1Preview.RenderArea (ComponentOne C1Preview, not served): an object holding other
// objects, one below the other.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace C1.C1Preview
{
    public class RenderArea : RenderObject
    {
        public Collection<RenderObject> Children { get; } = new Collection<RenderObject>();

        /// <summary>The children's text, one below the other.</summary>
        public override string Text => string.Join(Environment.NewLine, Children.Select(c => c.Text));
    }
}
