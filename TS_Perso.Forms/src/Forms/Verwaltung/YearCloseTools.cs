/*
 * Builds year-close settings per time account for a batch of year closes. It visits each distinct
 * account named by the closes' types and uses the account's own mode to decide whether to ask the
 * user in a dialog, reuse the account's stored settings, or skip the account. If the user cancels
 * any dialog, the whole run ends and the settings gathered so far are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using static Jalbeno.Perso.Management.YearClose;

namespace Jalbeno.Perso.Forms.Verwaltung
{
    public static class YearCloseTools
    {

        /// <summary>
        /// The result is keyed by account, and accounts in No mode get no entry.
        /// </summary>
        public static OperationResult<Dictionary<ts_DataZeitkonten, YearCloseAccountSetings>> GetSettings(IList<ts_DataJahresabschluss> yearCloses)
        {
            var result = new Dictionary<ts_DataZeitkonten, YearCloseAccountSetings>();
            // Distinct is needed because several year closes may share a type or an account. If
            // closes X and Y both list account A, A is visited once, so its dialog appears only
            // once and result.Add does not throw on a duplicate key.
            foreach (var acount in yearCloses.SelectMany(n => n.YearCloseType.Accounts).Where(account => account != null).Distinct())
            {
                switch (acount.TransferValueOnYearClose)
                {
                    case TransferValueOnYearClose.Ask:
                        using (var frowardOrPayOutDialog = new FrowardOrPayOutDialog())
                        {
                            frowardOrPayOutDialog.Caption = acount.Name;
                            // The dialog is prefilled only when stored settings exist; otherwise
                            // it opens with its own defaults.
                            if (acount.TransferValueOnYearCloseSettings != null)
                            {
                                frowardOrPayOutDialog
                                    .SetValues(acount.TransferValueOnYearCloseSettings.CloseValueMode,
                                        acount.TransferValueOnYearCloseSettings.TransferInAccount,
                                        acount.TransferValueOnYearCloseSettings.PayoutValue,
                                        acount.TransferValueOnYearCloseSettings.TransferNegativeValues);
                            }
                            // On OK the dialog's choices are copied under different names:
                            // UntilValue becomes OvertimePayOut and OtherAccount becomes
                            // TransferInAccount. Any other dialog result returns at once a result
                            // built from true instead of the dictionary, so accounts already
                            // collected are discarded.
                            if (frowardOrPayOutDialog.ShowDialog() == DialogResult.OK)
                            {
                                result.Add(acount, new YearCloseAccountSetings()
                                                       {
                                                           ForwardNegativeOvertime = frowardOrPayOutDialog.ForwardNegativeOvertime,
                                                           OvertimePayOut = frowardOrPayOutDialog.UntilValue,
                                                           CloseValueMode = frowardOrPayOutDialog.CloseValueMode,
                                                           TransferInAccount = frowardOrPayOutDialog.OtherAccount
                                                       });

                            }
                            else 
                                return new OperationResult<Dictionary<ts_DataZeitkonten, YearCloseAccountSetings>>(true);
                        }
                        break;
                    case TransferValueOnYearClose.Yes:
                        // Yes mode copies the stored settings without a dialog, mapping
                        // TransferNegativeValues to ForwardNegativeOvertime and PayoutValue to
                        // OvertimePayOut.
                        result.Add(acount, new YearCloseAccountSetings()
                                               {
                                                   ForwardNegativeOvertime = acount.TransferValueOnYearCloseSettings.TransferNegativeValues,
                                                   OvertimePayOut = acount.TransferValueOnYearCloseSettings.PayoutValue,
                                                   CloseValueMode = acount.TransferValueOnYearCloseSettings.CloseValueMode,
                                                   TransferInAccount = acount.TransferValueOnYearCloseSettings.TransferInAccount
                                               });
                        break;
                    // No mode adds nothing for the account.
                    case TransferValueOnYearClose.No:
                        break;
                    default:
                        // An enum value outside the three handled ones stops the run with an
                        // exception rather than silently skipping the account.
                        throw new ArgumentOutOfRangeException();
                }
            }
            return new OperationResult<Dictionary<ts_DataZeitkonten, YearCloseAccountSetings>>(result);
        }
    }
}
