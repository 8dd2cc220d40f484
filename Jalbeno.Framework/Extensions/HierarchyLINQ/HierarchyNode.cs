using System.Collections.Generic;

namespace Jalbeno.Framework.Extensions.HierarchyLINQ
{
    /// <summary>An item in a tree: its children and its depth (0 for a root).</summary>
    public class HierarchyNode<T>
    {
        public HierarchyNode(T entity, HierarchyNode<T> parent, int depth)
        {
            Entity = entity;
            Parent = parent;
            Depth = depth;
            ChildNodes = new List<HierarchyNode<T>>();
        }

        public T Entity { get; private set; }

        public HierarchyNode<T> Parent { get; private set; }

        public int Depth { get; private set; }

        public List<HierarchyNode<T>> ChildNodes { get; private set; }
    }
}
