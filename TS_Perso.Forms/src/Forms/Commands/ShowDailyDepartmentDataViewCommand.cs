/*
 * Opens a modal daily view of a department's duty roster and bonuses. Execute first copies the
 * period, department, contracts and bonuses out of the parameter dictionary into fields. It then
 * loads the work-plan data and the department's playing schedule for that period. Finally it
 * passes both to frmDailyDepartmentDataView, with a callback that looks up pieces per date.
 */
namespace Jalbeno.Perso.Forms.Commands
{
    using System;
    using System.Collections.Generic;
    using Jalbeno.Core.Commands;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Perso.EinsatzPlan;
    using Jalbeno.Perso.Einsatzplan;
    using Jalbeno.Perso.Forms.EinsatzPlan;

    public class ShowDailyDepartmentDataViewCommand : ICommand, IConfigurable<ICommandConfiguration>
    {
        /// <summary>
        /// These fields are overwritten by ExtractParameters on each Execute and are read only
        /// afterwards.
        /// </summary>
        private Jalbeno.Framework.Tools.Zeitraum period;
        private ts_DataDienstplanArten m_department;
        private IEnumerable<ts_DataPersContractPerso> m_contracts;
        private IEnumerable<ts_DataZulagen> m_bonuses;

        public void Configure(ICommandConfiguration configuration)
        {
        }

        public bool CanExecute(object parameter)
        {
            // No parameter check happens here. A parameter that is not a Dictionary<string,
            // object> makes the cast in Execute throw.
            return true;
        }

        public void Execute(object parameter)
        {
            this.ExtractParameters((Dictionary<string, object>)parameter);
            DienstplanManager manager = new DienstplanManager(this.m_department);
            // Passes null where the tour command passes the department's formula configurations.
            manager.LoadData(this.period, ts_DataDienstplanEintragArt_C.GetArbeitsplan(), this.period.Start, eSum.Stunden, null, this.m_contracts, this.m_bonuses);

            // Shows all activities, including ones not marked visible, without limiting them by
            // stage.
            SpielplanManager playingScheduleManager = new SpielplanManager(this.m_department)
            {
                UseStageFilter = false,
                ShowNotVisibleActivities = true
            };

            // Includes cancelled activities and takes its genre, type and layer filters from the
            // department's duty-roster header settings.
            ActivityFilter filter = new ActivityFilter(this.period)
            {
                WithCanceled = true,
                Department = this.m_department,
                Genre = this.m_department.DutyRosterHeaderSettings.GetGenres(),
                Categories = this.m_department.DutyRosterHeaderSettings.GetActivityTypes(),
                Layer = this.m_department.DutyRosterHeaderSettings.GetLayer()
            };

            playingScheduleManager.LoadSpielplan(filter);

            // Lazily queries the schedule loaded above, so LoadSpielplan must have run before the
            // view calls it.
            Func<DateTime, IEnumerable<ts_DataStueck>> getPieces = time => playingScheduleManager.GetStuecke(time, null);

            frmDailyDepartmentDataView view = new frmDailyDepartmentDataView(
                manager, 
                this.period.Start,
                this.m_department.Cell | ts_DataDienstplanArten.ts_CellPerShift.SchichteinsMaxAZZeit, 
                getPieces,
                typeof(DailyBonusView).FullName);

            // Blocks until the user closes the view.
            view.ShowDialog();
        }

        /// <summary>
        /// A missing key leaves TryGetValue's out value null, which is then cast. A present value
        /// of the wrong type makes its cast throw InvalidCastException.
        /// </summary>
        private void ExtractParameters(Dictionary<string, object> parameters)
        {
            object periodObject;
            parameters.TryGetValue("period", out periodObject);
            this.period = (Zeitraum)periodObject;
            object departmentObject;
            parameters.TryGetValue("department", out departmentObject);
            this.m_department = (ts_DataDienstplanArten)departmentObject;
            object contractsObject;
            parameters.TryGetValue("contracts", out contractsObject);
            this.m_contracts = (IEnumerable<ts_DataPersContractPerso>)contractsObject;
            object bonusesObject;
            parameters.TryGetValue("bonuses", out bonusesObject);
            this.m_bonuses = (IEnumerable<ts_DataZulagen>)bonusesObject;
        }
    }
}
