/*
 * Holds one contract role together with its confirmed contract dates, both split by kind and as
 * one sequence; RolesDataConverter reads it to fill role fields.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.FieldConverter
{
	internal class RolesData
	{
		public IList<ts_DataPersContractDateConfirmation> RehearsalDates { get; set; }
		public IList<ts_DataPersContractDateConfirmation> PerformanceDates { get; set; }
		public IList<ts_DataPersContractDateConfirmation> ActivityDates { get; set; }
		public IList<ts_DataPersContractDateConfirmation> MaturityDates { get; set; }
		public ts_DataPersContractRolle Role { get; set; }
		public IEnumerable<ts_DataPersContractDateConfirmation> Dates { get; set; }
	}
}
