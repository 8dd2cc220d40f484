using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>A page of the contact search adding its conditions to the person filter; shown as a tab, loaded when first selected.</summary>
    public interface IPersonFilterControl
    {
        string Caption { get; }

        int Sort { get; }

        /// <summary>Whether the page holds a condition.</summary>
        bool HasCondition { get; }

        void LoadData();

        void AddFilterConditions(PersonFilter filter);

        void ResetFilter();
    }
}
