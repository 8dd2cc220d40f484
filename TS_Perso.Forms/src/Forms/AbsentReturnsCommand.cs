/*
 * Command that opens today's sick-return dialog through the injected shift-details view service,
 * and is enabled whenever the current user has any department.
 */
using System;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using System.Linq;

namespace Jalbeno.Perso.Forms
{
	public class AbsentReturnsCommand : ICommand, IConfigurable<ICommandConfiguration>
	{
		private readonly IShiftDetailsViewService m_shiftDetailsViewService;

		public AbsentReturnsCommand(IShiftDetailsViewService shiftDetailsViewService)
		{
			m_shiftDetailsViewService = shiftDetailsViewService;
		}

		public bool CanExecute(object parameter)
		{
			// Only checks that the department list is non-empty; unlike the add-absence command,
			// module and permission are not checked here.
			return ts_evt.BasicCache.DepartmentOfCurrentUser.Any();
		}

		public void Execute(object parameter)
		{
			m_shiftDetailsViewService.CheckAndShowSickReturnDialog(DateTime.Now.Date, true);
		}

		public void Configure(ICommandConfiguration configuration)
		{
		}
	}
}
