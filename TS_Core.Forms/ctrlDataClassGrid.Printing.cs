using Jalbeno.Core.Forms.Printing;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms
{
    public partial class ctrlDataClassGrid
    {
        /// <summary>Prints the rows shown through the print dialog of grids.</summary>
        public void Print(GridPrintOptions options)
        {
            using (var dialog = new frmGridPrintDialog(m_grid, options))
                dialog.ShowDialog(this);
        }

        /// <summary>Prints the rows shown with the texts of the dialog and of the printout.</summary>
        public void Print(string dialogCaption, string dialogDescription, string documentCaption, string documentDescription, string fileName)
        {
            Print(new GridPrintOptions
            {
                DialogCaption = dialogCaption,
                DialogDescription = dialogDescription,
                DocumentCaption = documentCaption,
                DocumentDescription = documentDescription,
                FileName = fileName
            });
        }
    }
}
