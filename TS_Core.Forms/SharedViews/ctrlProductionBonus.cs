using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Core.Forms.SharedViews
{
    /// <summary>The bonus types of a module (Moduls) that apply to the production shown, one per line.</summary>
    public class ctrlProductionBonus : UserControl
    {
        private readonly ListBox m_list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public ctrlProductionBonus()
        {
            Controls.Add(m_list);
        }

        /// <summary>The module whose bonus types are listed.</summary>
        public ts_Module Moduls { get; set; }

        public ts_DataStueck CurrentProduction { get; set; }

        /// <summary>Lists the bonus types of the module again (none without a production).</summary>
        public void RefreshData()
        {
            m_list.Items.Clear();
            if (CurrentProduction == null)
                return;
            foreach (ts_DataZulagen bonus in ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.patBonusTypes).Where(b => b.Module.IsFlaggedWith(Moduls)))
                m_list.Items.Add(bonus);
        }

        /// <summary>The list holds no edits, so there is nothing to refuse.</summary>
        public bool ValidateChanges()
        {
            return true;
        }
    }
}
