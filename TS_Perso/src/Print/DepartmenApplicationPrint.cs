/*
 * Builds a department application listing each contract whose worked minutes in a period exceed
 * its regular working time, then prints and sends it as an Excel report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Perso.Print
{
    public static class DepartmenApplicationPrint
    {
        /// <summary>
        /// Sums TotalWorkingMinutes of the non-null roster entries dated inside the period for each
        /// contract and keeps only a positive excess; e.g. 10,000 worked against 9,600 regular adds
        /// the contract with 400, while 9,600 or less leaves it out.
        /// </summary>
        private static DapartmentApplication CreateDapartmentApplicationForOvertime(DienstplanManager manager, Zeitraum period)
        {
			var contractsWithOvertime = new List<Tuple<ts_DataPersContract, int>>();
	        foreach (var contract in manager.Contracts.Array)
	        {
		        var dutyRoster = manager.GetDutyRosterRow(contract);

		        int totalWorkingMinutes = (from entry in dutyRoster where entry != null && period.ContainsDate(entry.Datum, false) select entry).Sum(entry => entry.TotalWorkingMinutes);
				int overtime = totalWorkingMinutes - contract.ContractType.RegulareWokingTimeMinutes;
		        if (overtime > 0)
		        {
			        contractsWithOvertime.Add(new Tuple<ts_DataPersContract, int>(contract, overtime));
		        }
	        }

			return new DapartmentApplication{ContractsWithValue = contractsWithOvertime,Department = manager.Department,Period = period};
        }

        public static void ExecuteDapartmentApplicationForOvertime(DienstplanManager manager,Zeitraum period)
        {
			// The file name joins the department name and the period text, and the print title
			// puts the report type's text in front of it.
			var fileName = manager.Department.Name.AddWithSpace(period.ToString());
			var printTitle = tsReportType.DepartmentApplicationForOvertime.ConvertToString().AddWithSpace(fileName);
			var daportmentApplication = CreateDapartmentApplicationForOvertime(manager, period);
		    var converter = new DepartmentApplicationConverter(daportmentApplication);

            // Both format arguments are Excel, so the converter's output is printed and sent in
            // that format.
            ExecuteConverter.PrintAndSend(tsReportType.DepartmentApplicationForOvertime, converter, fileName, ts_FileTools.FileFormat.Excel, ts_FileTools.FileFormat.Excel, printTitle);
        }
    }
}
