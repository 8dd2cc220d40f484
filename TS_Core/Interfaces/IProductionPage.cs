using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>A page (tab) of a production's details, registered by the modules under its type's name.</summary>
    public interface IProductionPage
    {
        ts_DataStueck CurrentProduction { get; set; }

        Control ProductionControl { get; }

        IProductionForm ProductionForm { set; }

        string Caption { get; }

        string Section { get; }

        int Sort { get; }

        void RefreshData();

        bool ValidateChanges();

        bool Save(out string message);
    }
}
