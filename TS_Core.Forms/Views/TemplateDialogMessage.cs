namespace Jalbeno.Core.Forms.Views
{
    /// <summary>A problem the choice of a template met.</summary>
    public struct TemplateDialogMessage
    {
        public TemplateDialogMessage(string description)
            : this()
        {
            Description = description;
        }

        public string Description { get; private set; }
    }
}
