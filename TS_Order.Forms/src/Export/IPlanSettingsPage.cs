using Jalbeno.DataClasses.Plan;

namespace Jalbeno.Dispo.Forms
{
    /// <summary>
    /// A settings page (tab) of the plan settings dialog: its caption, place (Sort) and identifier the
    /// plan's configuration lists; it edits the plan given to it and ends its edits before the plan is saved.
    /// </summary>
    public interface IPlanSettingsPage
    {
        ts_DataPlan Plan { get; set; }

        string Caption { get; }

        int Sort { get; }

        string NameIdentifier { get; }

        bool IsVisible(ts_DataActivityBasedPlanBase plan);

        /// <summary>Ends the page's edits; false when they cannot be taken over.</summary>
        bool EndPageEdit();
    }
}
