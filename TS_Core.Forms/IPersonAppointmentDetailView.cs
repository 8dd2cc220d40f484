using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// A detail view of a person's calendar (absences, casts, shifts): shows the appointments of a person and
    /// contracts in a period, offers its own menu and option items, saves and prints.
    /// </summary>
    public interface IPersonAppointmentDetailView
    {
        ts_DataPersonal Person { get; set; }

        IList<ts_DataPersContract> Contracts { get; set; }

        Zeitraum Period { get; set; }

        /// <summary>The name of the view in the view menu.</summary>
        string Caption { get; }

        int Sort { get; }

        /// <summary>The modules whose persons see this view first.</summary>
        ts_Module PreferredInModul { get; }

        ToolStripItem[] OptionItems { get; }

        ToolStripItem[] MenueItems { get; }

        void LoadData();

        bool Save(out string message);

        void Print();
    }
}
