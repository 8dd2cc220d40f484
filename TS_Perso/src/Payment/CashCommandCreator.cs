using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.CashCommand;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Dispo.Payment
{
    /// <summary>Makes payment orders and their positions for contracts (the month closing's wage lines).</summary>
    public class CashCommandCreator
    {
        private readonly ICashCommandService m_cashCommandService;

        public CashCommandCreator(ICashCommandService cashCommandService)
        {
            m_cashCommandService = cashCommandService;
        }

        /// <summary>True when no person has more than one of the orders; persons are those that have.</summary>
        public static bool CheckForOnlyOne(out IList<ts_DataPersonal> persons, ts_DataCashCommand_C cashCommands)
        {
            var personNumbers = cashCommands.GroupBy(c => c.PersNr).Where(g => g.Count() > 1).Select(g => g.Key).ToList();
            persons = personNumbers.Select(n => new ts_DataPersonal_C(Jalbeno.DataClasses.Global.ts_evt.aktConnection, n).FirstOrDefault()).Where(p => p != null).ToList();
            return personNumbers.Count == 0;
        }

        /// <summary>The order of the contract's person for the period that the option merges into, else a new one added to the orders.</summary>
        public static ts_DataCashCommand GetNewCashCommand(ts_DataCashCommand_C cashCommands, ts_DataPersContract contract, CreateCashCommandMergeOption option, Zeitraum period)
        {
            int? costCenterId = contract.EffectiveCostCenter == null ? (int?)null : contract.EffectiveCostCenter.CostCenterId;
            ts_DataCashCommand command = option == CreateCashCommandMergeOption.PayTypeDateCostCenter
                ? cashCommands.FirstOrDefault(c => c.PersNr == contract.PersNr && c.BillingPeriod.Start.Date == period.Start.Date && c.BillingPeriod.End.Date == period.End.Date && c.CostCenterId == costCenterId)
                : null;
            if (command != null)
                return command;
            command = cashCommands.GetNew();
            command.PersNr = contract.PersNr;
            command.ContractID = contract.VertragsNr;
            command.CostCenterId = costCenterId;
            command.BillingPeriod = period;
            return command;
        }

        /// <summary>Why no orders can be made for the contracts (one line per contract without a cost centre); empty when they can.</summary>
        public string CheckPersoContracts(IEnumerable<ts_DataPersContract> contracts)
        {
            return string.Join(System.Environment.NewLine, contracts.Where(c => c.EffectiveCostCenter == null)
                .Select(c => string.Format(Jalbeno.Perso.Properties.Resources.CashCommandCreator_NoCostCenterFormat, c.PersonName)));
        }

        /// <summary>
        /// Makes an order per contract of the departments for the bonuses booked in the month at the chosen salary
        /// levels: a position per booking on the wage type (its value times the level's hourly rate of the day, at
        /// its percentage), on the booking's cost unit or the given one. False when an order could not be saved.
        /// </summary>
        public bool CreatePersoCashCommand(CreatePersoCashCommandParameter parameter)
        {
            var connection = Jalbeno.DataClasses.Global.ts_evt.aktConnection;
            var period = new Zeitraum(parameter.AccountingMonth);
            var levels = new HashSet<int>(parameter.SalaryLevels.Select(s => s.SalaryLevelId));
            var contracts = new ts_DataPersContract_C(connection, new ContractFilter { Departments = parameter.Departments, Period = period });
            var bookings = new Jalbeno.DataClasses.Perso.ts_DataZulagenDienstplan_C(connection, period, contracts)
                .Where(b => b.BonusSalaryLevel != null && levels.Contains(b.BonusSalaryLevel.SalaryLevelId)).ToList();
            var commands = new ts_DataCashCommand_C(connection, new CashCommandFilter { BillingPeriod = period, Persons = bookings.Select(b => b.DienstplanEintrag.Vertrag.Person).Distinct().ToList() });
            commands.LoadPositions();
            foreach (var contractBookings in bookings.GroupBy(b => b.DienstplanEintrag.Vertrag))
            {
                ts_DataCashCommand command = GetNewCashCommand(commands, contractBookings.Key, CreateCashCommandMergeOption.PayTypeDateCostCenter, period);
                foreach (var booking in contractBookings)
                {
                    DateTime day = booking.DienstplanEintrag.Datum;
                    var rate = booking.BonusSalaryLevel.SalaryLevelData.FirstOrDefault(d => d.ValidPeriod.ContainsDate(day));
                    ts_DataCashCommandPos position = GetNewCashCommandPos(command, contractBookings.Key);
                    position.WageType = parameter.WageType;
                    position.CostUnit = booking.CostUnit ?? parameter.CostUnit;
                    position.ServiceDate = day;
                    position.Quantity = booking.Wert;
                    position.CashValue = booking.Wert * (rate == null ? 0 : rate.HourlyRate) * (booking.Percentage ?? 100) / 100;
                    position.Description = booking.Zulage == null ? null : booking.Zulage.Name;
                }
            }
            string message;
            return commands.All(c => c.Save(out message));
        }

        /// <summary>A new position of the order.</summary>
        public ts_DataCashCommandPos GetNewCashCommandPos(ts_DataCashCommand command, ts_DataPersContract contract)
        {
            return command.AddPosition();
        }
    }
}
