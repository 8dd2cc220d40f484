namespace Jalbeno.Core.Forms
{
    public partial class ctrlDataClassGrid
    {
        /// <summary>Drops the edit of the current cell and shows the objects' values again.</summary>
        public void CancelEdit()
        {
            m_grid.FinishEditing(false);
            RereadDataFromDatasource();
        }
    }
}
