using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>A view of a person's calendar (casts, absences): the person, contracts and period it shows, its menu items and its place.</summary>
    public interface IPersonAppointmentDetailView
    {
        ts_DataPersonal Person { get; set; }

        IList<ts_DataPersContract> Contracts { get; set; }

        Zeitraum Period { get; set; }

        string Caption { get; }

        int Sort { get; }

        /// <summary>The modules (flags) of persons the view is shown first for.</summary>
        ts_Module PreferredInModul { get; }

        ToolStripItem[] MenueItems { get; }

        ToolStripItem[] OptionItems { get; }

        void LoadData();

        void Print();

        bool Save(out string message);
    }
}
