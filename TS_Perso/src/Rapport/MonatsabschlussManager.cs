/*
 * Closes a month for a set of report matrices. For every report column it derives a month value
 * from the column's hour sum, an optional pay-out before the factor and the column factor. It
 * stores that value in time-account month records, writes pay-out records and can add wage
 * positions to a cash command. DoAbschluss is the entry point and has to run first, because it
 * loads m_timeAccountValuesDAL, which every record lookup reads. A failed save stops the run, and
 * departments get their MAYearMonth only when every report succeeded and withoutClose is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.CashCommand;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Report;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Dispo.Payment;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.Rapport
{
	public class MonatsabschlussManager
	{
		private readonly RapportManager m_reportManager;
		private readonly YearMonth m_monthToClose;

		/// <summary>
		/// Holds the month records of all report contracts for the closing month, loaded by
		/// DoAbschluss; GetTimeAccountMonth searches only this collection.
		/// </summary>
		private ts_DataZeitkontenMonat_C m_timeAccountValuesDAL;
		/// <summary>
		/// Built lazily by UnitDictionary and then reused for the manager's lifetime.
		/// </summary>
		private Dictionary<ts_DataZeitkonten.zkEinheit, ts_DataCurrency> m_unitDict;
		private readonly Lazy<ILog> m_log;
		private readonly Lazy<IFormulaInformationRepository> m_formulaInformationRepository;
		/// <summary>
		/// Set only when DoAbschluss receives a creator; CalculateColumnValue uses it only when a
		/// cash command exists.
		/// </summary>
		private CashCommandCreator m_cashCommandCreator;

		#region Construction and Destruction

        public MonatsabschlussManager( RapportManager rapportManager,
									   YearMonth monthToClose )
		{
			Requires.NotNull(rapportManager, "rapportManager");

			m_reportManager = rapportManager;
			m_monthToClose = monthToClose;
		    // The log and the formula repository are resolved on first use, not at construction.
		    m_log = new Lazy<ILog>(() => Dependency.Resolve<ILog>());
            m_formulaInformationRepository = new Lazy<IFormulaInformationRepository>(() => Dependency.Resolve<IFormulaInformationRepository>());
		}

		#endregion

		[NotNull]
		private ts_DataZeitkontenMonat GetTimeAccountMonthOrNew( [NotNull] ts_DataPersContract contract,
																 [NotNull] ts_DataZeitkonten timeAccount,
                                                                 ts_DataZeitkontenMonat.eZmType type,
																 [CanBeNull] ts_DataZeitkonten diffAccount = null )
        {
			// A record is matched on account number, contract number, record type and source
			// account. Because diffAccount is compared with ==, null matches only records whose
			// FromDifferentTimeAccount is null.
			ts_DataZeitkontenMonat result = GetTimeAccountMonth(contract, timeAccount, type, diffAccount);

			if(result == null)
			{
				// A new record gets the closing month and the given keys; callers set Wert and
				// call Save on it themselves.
				result = m_timeAccountValuesDAL.GetNew();
				result.Contract = contract;
				result.YearMonth = m_monthToClose;
				result.TimeAccount = timeAccount;
				result.ZmType = type;
				result.FromDifferentTimeAccount = diffAccount;
			}

			return result;
		}

		[CanBeNull]
		private ts_DataZeitkontenMonat GetTimeAccountMonth( [NotNull] ts_DataPersContract contract,
															[NotNull] ts_DataZeitkonten timeAccount,
                                                            ts_DataZeitkontenMonat.eZmType type,
															[CanBeNull] ts_DataZeitkonten diffAccount)
		{
			ts_DataZeitkontenMonat result = m_timeAccountValuesDAL.FirstOrDefault(n => n.ZeitKtoNr == timeAccount.ZeitKtoNr
			                        && n.VertragsNr == contract.VertragsNr
			                        && n.ZmType == type
			                        && n.FromDifferentTimeAccount == diffAccount);

			return result;
		}

		public void DoAbschluss(IEnumerable<ts_DataDienstplanArten> departments, bool withoutClose, CashCommandCreator cashCommandCreator)
		{
            // Null reports are dropped so that cash-command loading and the loop below can
            // dereference each report's contract.
            var rapporte = m_reportManager.Rapporte.Where(r => r != null).ToList();

			m_timeAccountValuesDAL = CreateTimeAccountValuesDAL();

			var onlyOneCashCommand = false;
			ts_DataCashCommand_C cashCommands = null;

			if(null != cashCommandCreator)
			{
				IList<ts_DataPersonal> persons;
				m_cashCommandCreator = cashCommandCreator;
                // Cash commands are loaded for the persons of all reports in the closing month's
                // billing period; CheckForOnlyOne decides whether any report may get a cash
                // command.
                cashCommands = LoadCashCommands(rapporte.Select(n => n.Contract.Person), m_monthToClose.GetZeitraum());
				onlyOneCashCommand = CashCommandCreator.CheckForOnlyOne(out persons, cashCommands);
			}

			foreach(var rmx in rapporte)
			{
				ts_DataCashCommand cash = null;

                // A report gets a cash command only if the check above passed, its contract has an
                // effective cost center, and the current user has read-write rights on the
                // contract's module group. Otherwise its columns are closed without cash
                // positions.
                if (onlyOneCashCommand && cashCommands != null && rmx.Contract.EffectiveCostCenter != null
                    && ts_evt.Security.User.RightInGroup(rmx.Contract.ModulGruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.ModulGruppenrechte) == GroupRight.ReadWrite)
                {
                    cash = CashCommandCreator.GetNewCashCommand(cashCommands, rmx.Contract, CreateCashCommandMergeOption.PayTypeDateCostCenter, m_monthToClose.GetZeitraum());
			    }

				// A failed column aborts the whole run at once. Reports and cash commands saved so
				// far stay saved, later reports are not processed, and departments are not
				// updated.
				if(!PerformClosing(rmx, cash))
				{
					return;
				}

				// Cash commands without positions are not saved.
				if(cash != null && cash.HasPositions)
				{
					cash.Save();
				}
			}

			//Abteilungsabschluss Flag setzen
			if(withoutClose)
			{
				return;
			}

			UpdateDepartmentsMonthClosingValue(departments, m_monthToClose, m_log);
		}

		private static ts_DataCashCommand_C LoadCashCommands(IEnumerable<ts_DataPersonal> persons, Zeitraum period)
		{
			// Positions are loaded together with the commands, for use by CashCommandCreator in
			// DoAbschluss.
			var cashcommands = new ts_DataCashCommand_C( ts_evt.aktConnection, new CashCommandFilter
			                                                                   {
																				   BillingPeriod = period,
																				   Persons = persons
																			   });

			cashcommands.LoadPositions();
		    return cashcommands;
		}

        private static void UpdateDepartmentsMonthClosingValue([NotNull] IEnumerable<ts_DataDienstplanArten> departments, YearMonth month, Lazy<ILog> logger)
        {
            #region Precondition Check

            Requires.NotNull(departments, "departments");
            Requires.NotNull(logger, "logger");

            #endregion

            // Only departments flagged with EntitlementClose get the closed month. A save failure
            // is logged and the loop continues, so it never fails the run.
            foreach(ts_DataDienstplanArten dienstplanArt in departments.Where(n => n.PrintPermission.IsFlaggedWith(DienstplanArtenPermission.EntitlementClose)))
            {
                dienstplanArt.MAYearMonth = month;

                //speichern, wenn nicht ok
                string message;
                if(!dienstplanArt.Save(out message))
                {
                    logger.Value.Error(m => m(string.Format(Resources.MonatsabschlussManager_SaveFailedMessage, message)));
                }
            }
	    }

        private bool PerformClosing(RapportMatrix rmx, [CanBeNull] ts_DataCashCommand command)
		{
			// Columns are processed in order, and the first failure stops the rest of this report.
			for (var columnIndex = 0; columnIndex < rmx.Spalten.Length; columnIndex++)
			{
                var success = CalculateColumnValue(rmx, columnIndex, command);
                if (!success)
                {
                    return false;
                }
			}
			return true;
		}

        private bool CalculateColumnValue(RapportMatrix rmx, int columnIndex, [CanBeNull] ts_DataCashCommand command)
		{
            var reportColumn = rmx.Spalten[columnIndex];

            // This is the Abgerechnet record of the column's own account; it is written only if
            // the column books into that account.
            ts_DataZeitkontenMonat zeitKontoMonat = GetTimeAccountMonthOrNew(rmx.Contract, reportColumn.Zeitkonto, ts_DataZeitkontenMonat.eZmType.Abgerechnet);

            IFormulaInformation information = m_formulaInformationRepository.Value.GetInformation(reportColumn.Zeitkonto.Formula);
            var settings = m_formulaInformationRepository.Value.DeserializeSettings(reportColumn.FormulaSettings, reportColumn.Zeitkonto.Formula, false);

            // Columns whose formula hides the sum are skipped and count as success. If the
            // information or the settings are missing, the column is processed.
            if (information != null && settings != null && !information.ShowSum(settings))
            {
                return true;
            }

            ts_DataTimeAccountUsage payOutRule = null;
		    // The formula MyCashReportsOvertimeFormula15501200 gets no pay-out rule, so only a
		    // manual AuszahlungVor entry can still reduce its hours.
		    if (reportColumn.Zeitkonto.Formula != ts_DataZeitkonten.eFormula.MyCashReportsOvertimeFormula15501200)
		    {
                payOutRule = rmx.Contract.ContractPerso.TimeAccountUsage.FirstOrDefault(n => n.TimeAccountId == reportColumn.ZeitkontoNr);
            }

            double payOutBeforeFactorHours;
            // Example: a column sum of 10 h, a pay-out before factor of 4 h and a factor of 1.5
            // give monthValue (10 - 4) * 1.5 = 9, with payOutBeforeFactorHours = 4.
            var monthValue = CalculateMonthValue(rmx, columnIndex, reportColumn.Zeitkonto, payOutRule, out payOutBeforeFactorHours);

            // The hours were already deducted inside CalculateMonthValue; this step only writes
            // the AuszahlungVor record.
            if (payOutRule != null && payOutRule.PayOutBeforeFactor)
            {
                var success = PerformPayOutBeforeFactor(rmx.Contract, reportColumn.Zeitkonto, payOutBeforeFactorHours);
                if (!success)
                {
                    return false;
                }
            }

            if (reportColumn.InAccountID == reportColumn.ZeitkontoNr)
            {
                zeitKontoMonat.Wert = monthValue;
                //speichern, wenn nicht ok
                string message;
                if (!zeitKontoMonat.Save(out message))
                {
                    m_log.Value.Error(m => m(Resources.MonatsabschlussManager_SaveFailedMessage, message));
                    return false;
                }
            }

            // When the column books into another account, the value goes to that account's record
            // with the column's account as source. This lets several columns feed one account
            // without sharing a record.
            if (reportColumn.Zeitkonto != reportColumn.InAccount)
            {
                ts_DataZeitkontenMonat monatMitDifferenzZk = GetTimeAccountMonthOrNew(rmx.Contract, reportColumn.InAccount, ts_DataZeitkontenMonat.eZmType.Abgerechnet, reportColumn.Zeitkonto);
                monatMitDifferenzZk.Wert = monthValue;

                // A new record with value 0 is not saved, while an existing record is saved even
                // at 0 so that an earlier value is overwritten.
                if (monatMitDifferenzZk.Wert != 0 || !monatMitDifferenzZk.IsNew)
                {
                    //speichern, wenn nicht ok
                    string message;
                    if (!monatMitDifferenzZk.Save(out message))
                    {
                        m_log.Value.Error(m => m(string.Format(Resources.MonatsabschlussManager_SaveFailedMessage, message)));
                        return false;
                    }
                }
            }

            // The after-factor pay-out is computed from the factored monthValue. It is 0 when
            // there is no rule or when the rule pays out before the factor.
            var payOutAfterFactorValue = CalculatePayOutAfterFactorValue(payOutRule, reportColumn, monthValue);
            if (payOutRule != null && !payOutRule.PayOutBeforeFactor)
            {
                var success = PerformPayOutAfterFactor(rmx.Contract, reportColumn.Zeitkonto, payOutAfterFactorValue);
                if (!success)
                {
                    return false;
                }
            }

            // Positions are created only for a positive month value, but each position takes its
            // amount from the matrix's per-cost-unit values of the column, not from monthValue.
            if (command != null && reportColumn.WageType != null && monthValue > 0)
            {
                foreach (var costUnitValue in rmx.GetCostUnitValue(columnIndex))
                {
                    var cashPos = m_cashCommandCreator.GetNewCashCommandPos(command, rmx.Contract);
                    if (rmx.Contract.SalesTaxType.HasValue)
                    {
                        // The sales tax comes from the calendar day of the report month's first
                        // day.
                        cashPos.Tax = ts_evt.BasicCache.GetCalenderDay(rmx.YearMonth.FirstDay).GetSalesTax(rmx.Contract.SalesTaxType.Value);
                    }

                    cashPos.WageType = reportColumn.WageType;
                    // A service date is set only when the cost-unit value covers exactly one day.
                    cashPos.ServiceDate = costUnitValue.Period.NumDays == 1 ? (DateTime?)costUnitValue.Period.Start : null;
                    cashPos.ForeignCurrency = GetUnit(reportColumn);

                    var value = reportColumn.IsMinute ? ts_Convert.Single2Hour(costUnitValue.Value) : costUnitValue.Value;

                    // Currency accounts book the value as an amount with quantity 1. Other units
                    // book it as a quantity at amount 1, so 7.5 hours become quantity 7.5.
                    if (reportColumn.Zeitkonto.Einheit == ts_DataZeitkonten.zkEinheit.Currency)
                    {
                        cashPos.CashValue = value;
                        cashPos.Quantity = 1;
                    }
                    else
                    {
                        cashPos.CashValue = 1;
                        cashPos.Quantity = value;
                    }

                    cashPos.Description = reportColumn.LohnBez;
                    cashPos.CostUnit = costUnitValue.GetCostUnit();
                }
            }

            return true;
		}

        /// <summary>
        /// The wage type's unit takes precedence; otherwise the unit comes from the account's
        /// Einheit, which gives null for currency accounts. An Einheit that is not one of the
        /// dictionary's four keys makes the indexer throw KeyNotFoundException.
        /// </summary>
        private ts_DataCurrency GetUnit(ts_DataRapportSpalte reportColumn)
        {
            if (reportColumn.WageType != null && reportColumn.WageType.Unit != null)
            {
                return reportColumn.WageType.Unit;
            }

            return UnitDictionary[reportColumn.Zeitkonto.Einheit];
        }

        private Dictionary<ts_DataZeitkonten.zkEinheit, ts_DataCurrency> UnitDictionary
        {
            get
            {
                // Minutes and hours both map to the currency with CurrencyUnit.Stunden;
                // FirstOrDefault yields null if no such currency is cached.
                if(m_unitDict == null)
                {
                    m_unitDict = new Dictionary<ts_DataZeitkonten.zkEinheit, ts_DataCurrency>
                                 {
                                     {ts_DataZeitkonten.zkEinheit.Minuten, ts_evt.BasicCache.GetData_C<ts_DataCurrency_C>(ts_BasicData.Currency).FirstOrDefault(n => n.CurrencyUnit == CurrencyUnit.Stunden)},
                                     {ts_DataZeitkonten.zkEinheit.Stunden, ts_evt.BasicCache.GetData_C<ts_DataCurrency_C>(ts_BasicData.Currency).FirstOrDefault(n => n.CurrencyUnit == CurrencyUnit.Stunden)},
                                     {ts_DataZeitkonten.zkEinheit.Tage, ts_evt.BasicCache.GetData_C<ts_DataCurrency_C>(ts_BasicData.Currency).FirstOrDefault(n => n.CurrencyUnit == CurrencyUnit.Tage)},
                                     {ts_DataZeitkonten.zkEinheit.Currency, null}
                                 };
                }

                return m_unitDict;
            }
        }

        private bool PerformPayOutAfterFactor(ts_DataPersContract contract, ts_DataZeitkonten account, double payOutValue)
        {
            var zeitKontoMonat = GetTimeAccountMonthOrNew(contract, account, ts_DataZeitkontenMonat.eZmType.AuszahlungNachFormel);
            // An existing record marked as a manual entry is left unchanged.
            if (zeitKontoMonat.IsNew || !zeitKontoMonat.IsManualEntry)
            {
                // The value is stored negated: a pay-out of 3 is written as -3.
                zeitKontoMonat.Wert = payOutValue * -1;

                //speichern, wenn nicht ok
                string errorMessage;
                if (!zeitKontoMonat.Save(out errorMessage))
                {
                    m_log.Value.Error(m => m(string.Format(Resources.MonatsabschlussManager_SaveFailedMessage, errorMessage)));
                    return false;
                }
            }

            return true;
        }

        private static double CalculatePayOutAfterFactorValue(ts_DataTimeAccountUsage payOutRule, ts_DataRapportSpalte account, double monthValue)
        {
            if (payOutRule == null || payOutRule.PayOutBeforeFactor)
            {
                return 0;
            }

            // For minute columns, the month value is converted with Hour2Int before the rule sees
            // it, and the rule's result is converted back with Single2Hour.
            if (account.IsMinute)
            {
                var monthValueInHour = ts_Convert.Hour2Int(monthValue);
                return ts_Convert.Single2Hour(payOutRule.GetPayOut(monthValueInHour));
            }

            return payOutRule.GetPayOut(monthValue);
        }

        private bool PerformPayOutBeforeFactor(ts_DataPersContract contract, ts_DataZeitkonten account, double payOutValue)
        {
            var zeitKontoMonat = GetTimeAccountMonthOrNew(contract, account, ts_DataZeitkontenMonat.eZmType.AuszahlungVor);
            // A manual entry is kept as it is, because CalculatePayOutBeforeFactorValue has
            // already deducted it. Unlike the after-factor pay-out, the value is stored positive.
            if (zeitKontoMonat.IsNew || !zeitKontoMonat.IsManualEntry)
            {
                zeitKontoMonat.Wert = payOutValue;

                //speichern, wenn nicht ok
                string errorMessage;
                if (!zeitKontoMonat.Save(out errorMessage))
                {
                    m_log.Value.Error(m => m(string.Format(Resources.MonatsabschlussManager_SaveFailedMessage, errorMessage)));
                    return false;
                }
            }

            return true;
        }

        private double CalculatePayOutBeforeFactorValue(ts_DataPersContract contract, ts_DataTimeAccountUsage payOutRule, ts_DataZeitkonten account, ref double monthHours)
        {
            var hour = monthHours;

            double result;
		    // A manual AuszahlungVor record overrides the rule, and it is used even when there is
		    // no rule or the rule pays out after the factor.
		    var timeAccountMonth = GetTimeAccountMonth(contract, account, ts_DataZeitkontenMonat.eZmType.AuszahlungVor, null);

            if (timeAccountMonth != null && timeAccountMonth.IsManualEntry)
            {
                result = timeAccountMonth.Wert;
            }
            else
            {
                if (payOutRule == null || !payOutRule.PayOutBeforeFactor)
                {
                    return 0;
                }

                result = payOutRule.GetPayOut(hour);
            }

            // The pay-out is deducted from the caller's hours through the ref parameter: 10 h with
            // a pay-out of 4 leave 6 h.
            hour -= result;
            monthHours = hour;

            return result;
        }

        private double CalculateMonthValue(RapportMatrix matrix, int columnIndex, ts_DataZeitkonten account, ts_DataTimeAccountUsage payOutRule, out double payOutBeforeFactorHours)
		{
            // The pay-out is taken off the summed hours before the factor applies, and the pay-out
            // itself is returned unfactored.
            var hour = matrix.GetZulageSumInHour(columnIndex);
            var factor = matrix.GetFactor(columnIndex);
            payOutBeforeFactorHours = CalculatePayOutBeforeFactorValue(matrix.Contract, payOutRule, account, ref hour);

            var result = hour * factor;

			return result;
		}

		private ts_DataZeitkontenMonat_C CreateTimeAccountValuesDAL()
		{
            // Loads the month records of every contract of the report manager for the single
            // closing month.
            return new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, m_reportManager.Contracts, new PeriodMonth(m_monthToClose, m_monthToClose));
		}
	}
}
