// Stand-in for DevExpress.XtraGrid.Views.Base.BaseView (DevExpress): a view of a grid control.
using System.ComponentModel;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        /// <summary>The stand-in grid shows no detail views: every view is a top level one.</summary>
        public bool IsDetailView
        {
            get { return false; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
