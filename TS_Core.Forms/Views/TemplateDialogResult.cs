using Jalbeno.DataClasses.Plan;

namespace Jalbeno.Core.Forms.Views
{
    /// <summary>What the user chose in the template selection: a template (null when there was none), or cancelled.</summary>
    public class TemplateDialogResult
    {
        public bool CanceledByUser { get; set; }

        public ts_DataTemplate Template { get; set; }
    }
}
