/*
 * Writes each tour bonus that has a positive default value into the duty-roster bonus entries of
 * every tour contract, for each day of the tour. Execute reads the tour from a parameter
 * dictionary. If bonus entries already exist, the user first picks in a task dialog whether to
 * overwrite them all or to fill only new or non-positive ones. Contracts are grouped by
 * department, because each group needs its own DienstplanManager. The write runs under a wait
 * cursor, and success or any exception is reported through the message service.
 */
namespace Jalbeno.Perso.Forms.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Jalbeno.Core;
    using Jalbeno.Core.Commands;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.DataClasses.Tours;
    using Jalbeno.Framework.Annotations;
    using Jalbeno.Framework.Extensions;
    using Jalbeno.Framework.Forms;
    using Jalbeno.Framework.Forms.TaskDialog;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Perso;
    using Jalbeno.Perso.EinsatzPlan;
    using Jalbeno.Perso.Forms.Properties;

    public class CreateDefaultBonusesForTourContractsCommand : ICommand, IConfigurable<ICommandConfiguration>
    {
        private readonly IMessageService m_messageService;

        public CreateDefaultBonusesForTourContractsCommand(IMessageService messageService)
        {
            this.m_messageService = messageService;
        }

        public void Configure(ICommandConfiguration configuration)
        {
        }

        /// <summary>
        /// Enabled only when the parameter is a dictionary whose "tour" entry is a ts_DataTour.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            ts_DataTour tour = this.ExtractTourFromParameter(parameter);
            return (tour != null);
        }

        public void Execute(object parameter)
        {
            ts_DataTour tour = this.ExtractTourFromParameter(parameter);
            if (tour != null)
            {
                // Bonuses with a zero or negative default are never written. If no bonus
                // qualifies, or the tour has no contracts, Execute returns without any message.
                List<ts_DataTourBonus> tourBonuses = (from b in tour.TourBonues
                                                      where b.DefaultValue > 0
                                                      select b).ToList<ts_DataTourBonus>();
                if (tourBonuses.Count != 0)
                {
                    if (tour.TourContracts.Count != 0)
                    {
                        bool hasBonusEntries = ts_DataTour_C.HasBonusEntries(tour);
                        // If the tour has no bonus entries, both flags stay false. The test in
                        // CreateDutyBonuses then holds for every entry, so all of them are
                        // written.
                        bool overrideAll = false;
                        bool overrideNone = false;
                        if (hasBonusEntries)
                        {
                            string itemsText = Properties.Resources.CreateDefaultBonusesForTourContractsCommand_OverwriteCommands;
                            string pointing = Properties.Resources.CreateDefaultBonusesForTourContractsCommand_OverwriteMainInstruction;
                            string contentText = string.Format(Properties.Resources.CreateDefaultBonusesForTourContractsCommand_OverwriteContent, tour.Title);
                            string titleText = Properties.Resources.CreateDefaultBonusesForTourContractsCommand_OwerwriteTitle;
                            DialogResult result = cTaskDialog.ShowTaskDialogBox(titleText, pointing, contentText, string.Empty, string.Empty, string.Empty, string.Empty, itemsText, eTaskDialogButtons.Cancel, eSysIcons.Warning, eSysIcons.Warning, false);
                            // Any result other than OK, such as Cancel, stops the command before
                            // anything is loaded or saved.
                            if (result != DialogResult.OK)
                            {
                                return;
                            }
                            // The first command button (index 0) selects overwrite all. Any other
                            // index keeps existing positive values.
                            int commandButtonResult = cTaskDialog.CommandButtonResult;
                            if (commandButtonResult == 0)
                            {
                                overrideAll = true;
                            }
                            else
                            {
                                overrideNone = true;
                            }
                        }
                        List<ts_DataZulagen> bonuses = (from t in tourBonuses select t.Bonus).ToList<ts_DataZulagen>();
                        // Groups by the department of each contract's work area. The key of each
                        // group drives a separate DienstplanManager.
                        List<IGrouping<ts_DataDienstplanArten, ts_DataTourContract>> contractGroups = (from c in tour.TourContracts
                                                                                                       group c by c.Contract.ContractPerso.Arbeitsbereich.DienstplanArten).ToList<IGrouping<ts_DataDienstplanArten, ts_DataTourContract>>();
                        this.RunWorker(new WorkerUserState
                        {
                            ContractGroups = contractGroups,
                            Tour = tour,
                            Bonuses = bonuses,
                            TourBonuses = tourBonuses,
                            OverrideAll = overrideAll,
                            OverrideNone = overrideNone
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Runs synchronously on the calling thread. The success message appears only if every
        /// entry was processed, and any exception is shown with its details.
        /// </summary>
        private void RunWorker(WorkerUserState userState)
        {
            try
            {
                using (new WaitCursor())
                {
                    this.CreateDutyBonuses(userState);
                    this.m_messageService.ShowInformation(Properties.Resources.CreateDefaultBonusesForTourContractsCommand_CreatBonusesSucceeded);
                }
            }
            catch (Exception ex)
            {
                this.m_messageService.ShowErrorWithDetails(Properties.Resources.CreateDefaultBonusesForTourContractsCommand_CreateBonusesFailed, ex);
            }
        }

        private void CreateDutyBonuses(WorkerUserState userState)
        {
            ts_DataTour tour = userState.Tour;
            List<ts_DataZulagen> bonuses = userState.Bonuses;
            List<ts_DataTourBonus> tourBonuses = userState.TourBonuses;
            bool overrideAll = userState.OverrideAll;
            bool overrideNone = userState.OverrideNone;
            // Covers every day from the tour's start date to its end date. Each day, contract and
            // tour bonus is visited once.
            Zeitraum period = new Zeitraum(tour.StartDate, tour.EndDate);
            ts_DataDienstplanEintragArt eintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan();
            foreach (IGrouping<ts_DataDienstplanArten, ts_DataTourContract> contractGroup in userState.ContractGroups)
            {
                DienstplanManager dienstplanManager = new DienstplanManager(contractGroup.Key);
                List<ts_DataPersContract> contracts = (from c in contractGroup select c.Contract).ToList<ts_DataPersContract>();
                // Loads only this group's contract persons and the selected bonuses, so the
                // per-day managers can resolve entries for them.
                dienstplanManager.LoadData(period, eintragArt, tour.StartDate, eSum.Stunden, dienstplanManager.Department.FormulaConfigurations, from c in contracts select c.ContractPerso, bonuses);
                foreach (DateTime day in period.Days)
                {
                    ZulagenManager zulagenManager = dienstplanManager.GetZulagenManager(day);
                    foreach (ts_DataPersContract contract in contracts)
                    {
                        foreach (ts_DataTourBonus tourBonus in tourBonuses)
                        {
                            // A null result skips this contract and bonus pair for the day.
                            ts_DataZulagenDienstplan bonusEntry = zulagenManager.GetZulage(contract, tourBonus.Bonus, true);
                            if (bonusEntry != null)
                            {
                                // With overrideNone set, an existing entry with Value 5 is kept,
                                // while a new entry or one with Value 0 is written. With
                                // overrideAll set, or with neither flag set, every entry is
                                // written.
                                if ((bonusEntry.IsNew || (bonusEntry.Value <= 0)) || (overrideAll || !overrideNone))
                                {
                                    bonusEntry.Wert = Convert.ToSingle(tourBonus.DefaultValue);
                                    // Bonuses that cannot take a cost unit have it cleared to
                                    // null, even if one was set before.
                                    bonusEntry.CostUnit = tourBonus.Bonus.IsCostUnitAsignable ? tour.CostUnit : null;
                                    zulagenManager.SaveZulage(bonusEntry);
                                }
                            }
                        }
                    }
                }
            }
        }

        [return: CanBeNull]
        private ts_DataTour ExtractTourFromParameter([CanBeNull] object parameter)
        {
            // A non-dictionary parameter, a missing "tour" key or a value of another type all
            // yield null, which disables the command and makes Execute do nothing.
            Dictionary<string, object> parameters = parameter as Dictionary<string, object>;
            if (parameters == null)
            {
                return null;
            }

            object tourObject;
            if (parameters.TryGetValue("tour", out tourObject))
            {
                return (tourObject as ts_DataTour);
            }

            return null;
        }

        /// <summary>
        /// Carries the values gathered in Execute, after the user's choice, to CreateDutyBonuses.
        /// </summary>
        private class WorkerUserState
        {
            public List<IGrouping<ts_DataDienstplanArten, ts_DataTourContract>> ContractGroups { get; set; }

            public ts_DataTour Tour { get; set; }

            public List<ts_DataZulagen> Bonuses { get; set; }

            public List<ts_DataTourBonus> TourBonuses { get; set; }

            public bool OverrideAll { get; set; }

            public bool OverrideNone { get; set; }
        }
    }
}
