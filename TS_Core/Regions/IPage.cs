using System.Windows.Forms;

namespace Jalbeno.Core.Regions
{
    /// <summary>A page of a paged view: a control that shows the model the view hands it.</summary>
    public interface IPage
    {
        string Caption { get; }

        UserControl PageControl { get; }

        object PageModel { get; set; }
    }
}
