/*
 * Everything hinges on MayValidate: a user may validate when the cost center is known and one of
 * the user's groups in the area has write right and owns the cost center. Status lists are empty
 * rather than null when the user may not validate. Order and cash fund checks combine the object's
 * status with that rule. Notify mails the creator and the users who pass the same rule, through an
 * SmtpMailerService built from the settings' sender account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Mailing;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Tours;
using Jalbeno.Framework;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.FieldConverter;

namespace Jalbeno.Core.Services
{
    /// <summary>
    /// The IValidationService registered by the program start. The validation steps of tours
    /// (TourStatusGroup) and contracts (PersContractStatusGroup) are those of the owner groups of the user.
    /// A user validates the objects of a cost center with write right in a group that owns it (in the
    /// permission area of the objects: ordering for orders, cash funds for their positions); the approval
    /// status of an order says whether the order may still be changed and printed.
    /// </summary>
    public class ValidationService : IValidationService
    {
        private readonly ISecurityService m_securityService;

        public ValidationService(ISecurityService securityService)
        {
            m_securityService = securityService;
        }

        public Dictionary<ts_DataGroup, List<ts_DataTourStatus>> GetTourStatusToEdit()
        {
            return new ts_DataTourStatusGroup_C(ts_evt.aktConnection, OwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition));
        }

        public Dictionary<ts_DataPersContractType, List<ts_DataPersContractStatus>> GetContractTypesAndStatusToEdit()
        {
            return new ts_DataPersContractStatusGroup_C(ts_evt.aktConnection, OwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich.Vertraege));
        }

        private IEnumerable<ts_DataGroup> OwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich area)
        {
            // Memberships without a group are dropped.
            return m_securityService.GetOwnerGroups(area).Where(ug => ug.Gruppe != null).Select(ug => ug.Gruppe);
        }

        public IList<ts_DataOrderApprovalStatus> GetOrderApprovalStatus(OrderType orderType, int? costCenterId)
        {
            // A null or unknown cost center id finds nothing, and a null cost center makes
            // MayValidate false, so the list is empty.
            ts_DataCostCenter costCenter = ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).FirstOrDefault(c => c.CostCenterId == costCenterId);
            return MayValidate(costCenter, ts_DataUserGruppe.ts_Berechtigungsbereich.Bestellwesen)
                ? ts_evt.BasicCache.GetData_C<ts_DataOrderApprovalStatus_C>(ts_BasicData.OrderApprovalStatus).ToList()
                : new List<ts_DataOrderApprovalStatus>();
        }

        public bool IsOrderApprovalStatusEditable(ts_DataOrder order)
        {
            return MayValidate(order.CostCenter, ts_DataUserGruppe.ts_Berechtigungsbereich.Bestellwesen);
        }

        public bool IsOrderEditable(ts_DataOrder order)
        {
            // Both must hold: a status that forbids editing blocks even a validator, and an order
            // without a status is editable only for a validator of its cost center.
            return (order.OrderApprovalStatus == null || order.OrderApprovalStatus.IsOrderEditable) && IsOrderApprovalStatusEditable(order);
        }

        public bool IsOrderPrintable(ts_DataOrder order)
        {
            // No permission check: an order without a status is always printable.
            return order.OrderApprovalStatus == null || order.OrderApprovalStatus.IsPrintable;
        }

        public IList<CashFundStatus> GetCashFundStatus(ts_DataCostCenter costCenter, CashFundPositionType positionType)
        {
            CashFundValidationType type = new CashFundValidationType(costCenter, positionType);
            // The permission area comes from CashFundValidationType, so it follows the position
            // type; the statuses are cast to CashFundStatus.
            return MayValidate(costCenter, type.PermissionArea)
                ? type.Status.Select(s => (CashFundStatus)s.ObjectStatus).ToList()
                : new List<CashFundStatus>();
        }

        public bool IsCashFundStatusEditable(ts_DataCashFundPosition position)
        {
            // Only the status decides here; there is no permission check.
            return position.CashFundStatus == CashFundStatus.notApplied || position.CashFundStatus == CashFundStatus.applied;
        }

        public OperationResult Notify(ValidationSettingsBase settings, ValidationType validationType, Enum status, Enum originalStatus, ts_DataUser creator, IConverter converter)
        {
            // Equals compares the boxed values, so an unchanged status sends nothing. The sender
            // account isn't checked when no notification is wanted.
            if (Equals(status, originalStatus) || (!settings.NotifyCreator && !settings.NotifyNextDepartment))
            {
                return OperationResult.Succeeded();
            }
            if (settings.SenderAccount == null || string.IsNullOrEmpty(settings.SenderAccount.SenderAddress))
            {
                // Fails before any mail is sent.
                return OperationResult.Failed("No sender account is set for the notification mails.");
            }
            SmtpMailerService mailer = new SmtpMailerService(settings.SenderAccount);
            try
            {
                if (settings.NotifyCreator && creator != null)
                {
                    Send(mailer, GetMailAddresses(new[] { creator }), settings.NotifyCreatorSubject, settings.NotifyCreatorBody, converter);
                }
                if (settings.NotifyNextDepartment)
                {
                    // All users are loaded, and the active ones who pass MayValidate for the
                    // validation's cost center and area receive the mail.
                    IEnumerable<ts_DataUser> validators = new ts_DataUser_C(ts_evt.aktConnection).Where(u => !u.IsInactive && MayValidate(u, validationType.CostCenter, validationType.PermissionArea));
                    Send(mailer, GetMailAddresses(validators), settings.NotifyNextDepartmentSubject, settings.NotifyNextDepartmentBody, converter);
                }
            }
            catch (Exception ex)
            {
                // Any failure ends here with the exception's message, including one after the
                // creator's mail was already sent.
                return OperationResult.Failed(ex.Message);
            }
            return OperationResult.Succeeded();
        }

        private static void Send(SmtpMailerService mailer, IList<string> receivers, string subject, string body, IConverter converter)
        {
            // No receivers means no mail; addresses are joined with semicolons.
            if (receivers.Count > 0)
            {
                mailer.SendMailTo(string.Join(";", receivers), Evaluate(subject, converter), Evaluate(body, converter));
            }
        }

        /// <summary>The text with its [field] placeholders replaced by the converter's fields (unknown ones stay).</summary>
        private static string Evaluate(string text, IConverter converter)
        {
            converter.MoveNext();
            return FieldParser.EvaluateString(text ?? string.Empty, args =>
            {
                string value;
                args.Replacement = converter.GetValue(args.Field.Name, out value) ? value : "[" + args.Field.Name + "]";
            }, true);
        }

        private static IList<string> GetMailAddresses(IEnumerable<ts_DataUser> users)
        {
            // Users without a person record are skipped, and each user gives at most their first
            // e-mail entry. An address shared by two users is used once.
            return users.Where(u => u.PersObject != null)
                        .SelectMany(u => u.PersObject.ComEntries.Where(k => k.PersKTyp != null && k.PersKTyp.KTyp == ts_DataKomTyp.KomTyp.EMail).Take(1))
                        .Select(k => k.Eintrag).Distinct().ToList();
        }

        private static bool MayValidate(ts_DataCostCenter costCenter, ts_DataUserGruppe.ts_Berechtigungsbereich area)
        {
            // The current user's check, used by the status and editability methods.
            return MayValidate(ts_evt.Security.User, costCenter, area);
        }

        private static bool MayValidate(ts_DataUser user, ts_DataCostCenter costCenter, ts_DataUserGruppe.ts_Berechtigungsbereich area)
        {
            // A null cost center is never validated. Otherwise the user needs a group in the area
            // with write right that is among the cost center's owner groups.
            return costCenter != null && user.UserGroups.Any(g => g.Berechtigungsbereich == area && g.HasWriteRight && costCenter.OwnerGroups.Contains(g.Gruppe));
        }
    }
}
