/*
 * Builds a landscape A4 time-account report as a table with one row per contract and renders it
 * into a C1PrintDocument. GetDocument calls CreateTsDocument, which adds a title line and then the
 * table. The table has three fixed columns, then one block of columns for each account configured
 * in the settings control. GetTable writes the headers and AddRow writes the data. Both walk the
 * accounts in the same order and advance their column index the same way: four columns for a
 * credit account, three for any other. A change to one must be mirrored in the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using C1.C1Preview;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Einsatzplan.Summen;
using Jalbeno.Perso.Properties;
using Jalbeno.Perso.Report;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Forms.C1DocumentRenderer;
using Jalbeno.DataClasses.Global;
using System.Drawing.Printing;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Perso.Print
{
	public class TimeAccountReport : IReport, INotifyPropertyChanged
	{
		#region members

		private readonly TimeAccountReportSettingControl m_control = new TimeAccountReportSettingControl();

		#endregion

		#region events

		public event EventHandler SettingChanged
		{
			add { }
			remove { }
		}

		public string Name => Resources.TimeAccountReport_Caption;

		public bool IsBusy { get; set; }
		public bool AllowYearSeasonSelection => false;

		public bool AllowOnlyYearSeasonSelection => false;


		public C1.C1Preview.C1PrintDocument GetDocument(ReportPeriod period, IList<ts_DataPersContract> contracts, string caption)
		{
			// IsBusy stays true while the document is built and rendered. The finally block clears
			// it even if either step throws.
			IsBusy = true;
			try
			{
				// Only the PeriodMonth part of the ReportPeriod is used; the caption argument is
				// ignored.
				var document = CreateTsDocument(period.PeriodMonth, contracts);
				var renderDoc = new C1PrintDocument();
				document.RenderDocument(new C1RendererFactory(renderDoc));
				return renderDoc;
			}
			finally
			{
				IsBusy = false;
			}
		}


		private TsDocument CreateTsDocument(PeriodMonth period, IList<ts_DataPersContract> contracts)
		{
			var document = GetNewDocument();

			string contentString = contracts.JoinToString(", ", n => n.ContractPerso.Arbeitsbereich.DienstplanArten.Name, JoinToStringOptions.ExcludeEmptyEntries);
			document.Elements.Add(new TextElement(document, $"{Name} {contentString} {period}"));

			var accounts = m_control.Settings.Accounts;
			var table = GetTable(period, accounts, document);

			// Contracts are grouped by the DienstplanArten reached through each contract's work
			// area. The sum lists are therefore built once per group, not once per contract.
			foreach (var contractByArten in contracts.GroupBy(n => n.ContractPerso.Arbeitsbereich.DienstplanArten))
			{
				// Both lists receive the full contract list and differ only in their date
				// arguments. The first is bounded by the first day of the period start. The second
				// gets the last date of the period end plus the period start. AddRow reads them as
				// the forward and current values.
				var sumForward = new DienstplanSummenListe(contractByArten.Key, contracts, accounts, period.Start.FirstDay);
				var sumCurrent = new DienstplanSummenListe(contractByArten.Key, contracts, accounts, period.End.GetLastDate(), period.Start);

				foreach (var contract in contractByArten)
				{
					AddRow(table, contract, accounts, sumForward, sumCurrent);
				}
			}

			document.Elements.Add(table);

			return document;
		}


		/// <summary>
		/// Fills one data row. For a credit account it writes four cells: entitlement (Annual plus
		/// Forward from the forward sums), forward dispo, current dispo, and the rest. The rest is
		/// the entitlement minus both dispo values. Example: Annual 20, Forward 5, dispo 3 and 2
		/// gives 25, 3, 2, 20. Any other account gets the forward sum, the current sum and their
		/// total.
		/// </summary>
		private static void AddRow(TableElement table, ts_DataPersContract contract, IList<ts_DataZeitkonten> accounts, DienstplanSummenListe suForward, DienstplanSummenListe suCurrent)
		{
			var row = table.AddNewRow();
			row.Cells[0].Text = contract.Person.PersonnelNo;
			row.Cells[1].Text = contract.Person.ToString("C");
			row.Cells[2].Text = contract.ContractType.WoSollAz.ToString("N2");

			row.Cells[0].Format.HorizontalAlignment = HAlign.Left;
			row.Cells[1].Format.HorizontalAlignment = HAlign.Left;
			row.Cells[2].Format.HorizontalAlignment = HAlign.Left;

			var colIndex = 3;


			foreach (var account in accounts)
			{
				var sumF = suForward.GetSum(contract, account);
				var sumC = suCurrent.GetSum(contract, account);

				if (account.IsCredit)
				{
					row.Cells[colIndex].Text = (sumF.TimeAccountSum.Annual + sumF.TimeAccountSum.Forward).ToString("N2");
					colIndex++;
				}

				if (account.IsCredit)
				{
					row.Cells[colIndex].Text = sumF.ValueFromDispo.ToString("N2");
					colIndex++;
					row.Cells[colIndex].Text = sumC.ValueFromDispo.ToString("N2");
					colIndex++;

					row.Cells[colIndex].Text = (sumF.TimeAccountSum.Annual + sumF.TimeAccountSum.Forward - sumF.ValueFromDispo - sumC.ValueFromDispo).ToString("N2");
				}
				else
				{
					row.Cells[colIndex].Text = sumF.Sum.ToString("N2");
					colIndex++;
					row.Cells[colIndex].Text = sumC.Sum.ToString("N2");
					colIndex++;

					row.Cells[colIndex].Text = (sumF.Sum + sumC.Sum).ToString("N2");
				}

				// This increment is shared by both branches and steps past the rest or sum cell,
				// so the next account starts in a fresh column.
				colIndex++;
			}
		}


		private static TsDocument GetNewDocument()
		{
			var document = new TsDocument
			{
				PaperKind = PaperKind.A4,
				Landscape = true,
				PageMargins = new TsPageMargins
				{
					Top = 12.5,
					Bottom = 12.5,
					Left = 12.5,
					Right = 12.5
				}
			};

			return document;
		}


		private static TableElement GetTable(PeriodMonth period, IList<ts_DataZeitkonten> accounts, TsDocument document)
		{
			// The column count must match AddRow. Example: one credit account and two others give
			// 3 + 4 + 3 + 3 = 13 columns.
			var table = new TableElement(document, 3 + accounts.Sum(n => n.IsCredit ? 4 : 3))
			{
				Format =
				{
					Font = ts_evt.DefaultFontTable,
				},
			};
			table.Format.Border.SetForAll(TsBorder.TsBorderStyle.Single, System.Drawing.Color.Black, 0.1);
			table.Format.HorizontalAlignment = HAlign.Center;

			table.DefaultColWidth = 15;
			table.Cols[0].ColWidth = 18;
			table.Cols[1].ColWidth = 30;

			// Two header rows come before the data rows. Row 0 holds the account names, each
			// spanning its block; row 1 holds the sub-headings.
			table.AddNewRow();
			table.AddNewRow();

			table.Rows[0].Format.HorizontalAlignment = HAlign.Left;
			table.Rows[1].Format.HorizontalAlignment = HAlign.Left;

			table.Rows[0].Cells[0].Text = Resources.TimeAccountReport_TableColumnHeater_PersonelNo;
			table.Rows[0].Cells[1].Text = Resources.TimeAccountReport_TableColumnHeater_Name;
			table.Rows[0].Cells[2].Text = Resources.TimeAccountReport_TableColumnHeater_WeekWorkingTime;

			var colIndex = 3;

			foreach (var account in accounts)
			{
				table.Rows[0].Cells[colIndex].Text = account.Name;
				table.Rows[0].Cells[colIndex].ColSpan = account.IsCredit ? 4 : 3;
				if (account.IsCredit)
				{
					table.Rows[1].Cells[colIndex].Text = Resources.TimeAccountReport_TableColumnHeater_Entitlement;
					colIndex++;
				}

				// The forward heading names the month before the period start and that month's
				// year. A period starting in a January therefore shows December of the previous
				// year.
				table.Rows[1].Cells[colIndex].Text = Resources.TimeAccountReport_TableColumnHeater_ForwardUntil + period.Start.AddMonths(-1).GetMonthName(true) + ". " + period.Start.AddMonths(-1).Year;
				colIndex++;
				table.Rows[1].Cells[colIndex].Text = period.ToString("shortdot");
				colIndex++;
				table.Rows[1].Cells[colIndex].Text = account.IsCredit ? Resources.TimeAccountReport_TableColumnHeater_Rest : Resources.TimeAccountReport_TableColumnHeater_Sum;
				colIndex++;
			}

			return table;
		}

		#endregion

		#region IReport

		public UserControl SettingsControl => m_control;

		public void LoadSettings()
		{
			// Each call replaces the control's settings with a new model instance; no stored
			// values are read here.
			m_control.Settings = new TimeAccountReportSettingsModel();
		}


		public void SaveSettings()
		{
		}

		#endregion

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged
		{
			add { }
			remove { }
		}

		#endregion
	}
}
