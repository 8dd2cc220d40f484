using System;
using System.Linq;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Forms
{
	public class AddAbsentCommand : ICommand, IConfigurable<ICommandConfiguration>
	{
		private readonly IShiftDetailsViewService m_shiftDetailsViewService;

		public AddAbsentCommand(IShiftDetailsViewService shiftDetailsViewService)
		{
			m_shiftDetailsViewService = shiftDetailsViewService;
		}

		public bool CanExecute(object parameter)
		{
			return ts_evt.BasicCache.DepartmentOfCurrentUser.Any();
		}

		public void Execute(object parameter)
		{
			// Keeps only Appliance-module departments with permission above Read, so CanExecute
			// can be true while Execute still opens nothing.
			var departments = ts_evt.BasicCache.DepartmentOfCurrentUser.Where(d => d.Gruppe.Modul == ts_Module.Appliance && d.Permission > ePerm.Read);
			// The period starts at the earliest month-closing date among those departments;
			// nothing is opened if none qualify or that date is null.
			var monatsabschlussDatum = departments.Select(d => d.MonatsabschlussDatum).Min();
			if (!monatsabschlussDatum.HasValue)
				return;
			var period = new Zeitraum(monatsabschlussDatum.Value, DateTime.Now.AddYears(1).Date);

			var filter = new ContractFilter
					{
						Period = period,
						Departments = departments,
						OnlyMainDepartment = true
					};

			var persoContracts = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
			persoContracts.LoadPersoContract();
			persoContracts.LoadPersonen();

			// The first period bounds the contracts that were loaded; the second covers only
			// today's date.
			m_shiftDetailsViewService.OpenShiftAddAbsendDialog(period, new Zeitraum(DateTime.Now.Date), persoContracts);
		}

		public void Configure(ICommandConfiguration configuration)
		{
		}
	}
}
