using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    public partial class frmAbsenteeism
    {
        /// <summary>
        /// Loads the roster entries of the chosen departments for the days shown from the day start after StartDate on
        /// and writes them into the day columns (count of them), a row per department and contract; the department rows
        /// keep their department for the sums, the managers are kept per department for drawing and editing the cells.
        /// </summary>
        private void LoadData(int start, int count, bool forceNew)
        {
            if (Departments == null || !Departments.Any())
                return;
            var period = new Zeitraum(StartDate.AddDays(start), StartDate.AddDays(start + ColCount - 1));
            var showSums = Departments.First().PrintPermission.IsFlaggedWith(DienstplanArtenPermission.DPPrivat);
            var sums = showSums ? m_absenteeismManager.GetSumsToShowFlag(m_settings.VisibleSums) : 0;
            DienstplanManager[] managers = Departments.Select(d => GetManager(d, period, sums)).ToArray();
            m_managers = managers.ToDictionary(m => m.Department);
            FillGrid(start, count, forceNew, managers);
            int row = flexGridEx1.Rows.Fixed;
            foreach (DienstplanManager manager in managers)
            {
                flexGridEx1.SetUserData(row, 0, manager.Department);
                row += manager.ContractsPerso.Array.Length + 1;
            }
        }
    }
}
