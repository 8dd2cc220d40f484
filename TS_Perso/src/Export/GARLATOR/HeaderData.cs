/*
 * Holds the cash day and file number for the header record.
 */
using System;

namespace Jalbeno.Perso.Export.GARLATOR
{
	public class HeaderData
	{
		public DateTime CashDay { get; set; }
		public int FileNumber { get; set; }
	}
}
