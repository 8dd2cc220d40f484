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

        /// <summary>A new position of the order.</summary>
        public ts_DataCashCommandPos GetNewCashCommandPos(ts_DataCashCommand command, ts_DataPersContract contract)
        {
            return command.AddPosition();
        }
    }
}
