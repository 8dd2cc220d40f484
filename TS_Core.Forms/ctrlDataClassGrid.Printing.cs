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

        /// <summary>Prints the rows shown under the caption and description (of the dialog and the printout).</summary>
        public void Print(string caption, string description, string fileName)
        {
            Print(caption, description, caption, description, fileName);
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
