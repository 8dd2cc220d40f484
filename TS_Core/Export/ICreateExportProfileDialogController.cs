using System.Collections.Generic;

namespace Jalbeno.Core.Export
{
    /// <summary>Supplies the providers and texts of the dialog that creates an export profile; null texts keep the dialog's own.</summary>
    public interface ICreateExportProfileDialogController
    {
        IEnumerable<IExportProvider> GetAvailableProvider();

        string DialogCaption { get; }

        string CaptionText { get; }

        string DescriptionText { get; }
    }
}
