// Stand-in for DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventArgs (DevExpress): the
// caption of a detail relation.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class MasterRowGetRelationNameEventArgs : EventArgs
    {
        public string RelationName { get; set; }
    }
}
