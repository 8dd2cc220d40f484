/*
 * Declares a time-account view contract with save, print, refresh and a settable manager, plus
 * year-closing check values.
 */
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Perso.Rapport;

namespace Jalbeno.Perso.Forms.Verwaltung
{
	internal interface ITimeAccount
	{
		void Save();

		void Print();

		bool AllowEdit { get; }

		ts_DataZeitkontenMonat Current { get; }

		ts_DataZeitkontenMonat GetNew();

		ZeitkontenManager TimeAccountManager { get; set; }

		void Refresh();
	}

	/// <summary>
	/// Each value is its own bit, so values can be combined; None is zero.
	/// </summary>
	internal enum YearClosingCheckInfoType
	{
		None = 0,
		Closing = 0x1,
		HolidayEntitlement = 0x2,
		NewClosingPeriods = 0x4
	}
}
