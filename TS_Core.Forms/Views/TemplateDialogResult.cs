using Jalbeno.DataClasses.Plan;

namespace Jalbeno.Core.Forms.Views
{
    /// <summary>What the user chose in the template selection: a template (null when there was none), or cancelled.</summary>
    public class TemplateDialogResult
    {
        public bool CanceledByUser { get; set; }

        public ts_DataTemplate Template { get; set; }

        /// <summary>A problem of the choice to show instead of making the document; null when there is none.</summary>
        public TemplateDialogMessage? Message { get; set; }
    }
}
