using System;

namespace Jalbeno.Framework.Forms.WinFormsWizard
{
    /// <summary>A page of a WinFormsWizard: its texts, the page before it and the page after it (null after the last).</summary>
    public interface IWizardPage
    {
        /// <summary>The wizard showing the page.</summary>
        WinFormsWizard Wizard { get; set; }

        /// <summary>The page "Back" returns to; null for the first page.</summary>
        IWizardPage PreviousPage { get; }

        /// <summary>The page "Next" goes to (built when asked); null when "Next" finishes the wizard.</summary>
        IWizardPage NextPage { get; }

        string PageCaption { get; }

        string PageDescription { get; }

        /// <summary>The caption of the "Next" button on this page; null for the wizard's own.</summary>
        string CustomNextCaption { get; }

        bool NextEnabled { get; }

        bool PreviousEnabled { get; }

        /// <summary>Raised when NextEnabled or PreviousEnabled changes.</summary>
        event EventHandler StateChanged;
    }
}
