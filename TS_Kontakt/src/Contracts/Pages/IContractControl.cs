/*
 * Declares what a contract page control exposes: the contract it shows, whether that contract may
 * be edited, and a call that finishes any pending edits.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Disposition;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Data;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Infragistics.Forms;
using Jalbeno.Framework.ManagedOffice;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts.Pages
{
	internal interface IContractControl
	{
		ts_DataPersContract Contract { get; set; }

		bool IsContractEditable { get; set; }

		void FinishEditing();
	}
}
