/*
 * Declares RosterEntryExport, whose Export method takes a sequence of contracts and has an empty
 * body. It also declares TrmExportData, which holds three string values of an export record.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Logging;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.EinsatzPlan
{
	public class RosterEntryExport
	{
		public void Export(
			IEnumerable<ts_DataPersContract> contracts
			)
		{
			
		}
	}

	/// <summary>
	/// Holds data only and has no behaviour; each property's summary names the field it stands for.
	/// </summary>
	public class TrmExportData
	{
		/// <summary>
		/// *CARAC EMPLOYE_ID
		/// </summary>
		public string TrmId { get; set; }

		/// <summary>
		/// *CARAC NATURE_OD
		/// </summary>
		public string Expenses { get; set; }

		/// <summary>
		/// ABE
		/// </summary>
		public string ProductionID { get; set; }
	}
}
