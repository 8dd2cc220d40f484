using Jalbeno.DataClasses.Plan;

namespace Jalbeno.Core.Forms.Views
{
    /// <summary>What the user chose in the template selection: a template (null when there was none), or cancelled.</summary>
    public class TemplateDialogResult
    {
        public TemplateDialogResult()
        {
        }

        public TemplateDialogResult(ts_DataTemplate template, bool canceledByUser)
        {
            Template = template;
            CanceledByUser = canceledByUser;
        }

        /// <summary>Why no template could be chosen (e.g. there is none); null when there is nothing to tell.</summary>
        public ServiceMessage? Message { get; set; }

        public bool CanceledByUser { get; set; }

        public ts_DataTemplate Template { get; set; }
    }
}
