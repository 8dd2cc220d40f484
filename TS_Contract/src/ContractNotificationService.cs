/*
 * Sends e-mails when a personnel contract's validation status changes. SendNotification finds the
 * contract's current and previous status within its validation type, loads the global
 * ContractValidationSettings and creates one SMTP mailer from the configured sender account. If
 * the status moved forward by sort order, or the previous status is not in that list,
 * NotifyNextDepartment mails the status's mailing list; NotifyContractCreator then mails the user
 * who created the contract. Either mail can carry the latest confirmation as a PDF built by
 * CreateMailAttachment. Skipped cases return a successful OperationResult, and the only failed
 * result shown comes from missing settings.
 */
#region using Directives

using System.IO;
using System.Linq;
using Aspose.Words;
using Jalbeno.Contract.Properties;
using Jalbeno.Core;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Mailing;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Mail;
using Jalbeno.Framework.Tools;

#endregion

namespace Jalbeno.Contract
{
	/// <summary>
	/// Provides methods to notify the user or department about a contract validation status change
	/// </summary>
	[UsedImplicitly]
	public class ContractNotificationService : IContractNotificationService
	{
		#region fields

		/// <summary>
		/// Read on every SendNotification call to get the global ContractValidationSettings.
		/// </summary>
		private readonly ISettingsService m_settingsService;

		#endregion

		#region construct and destruct

		/// <summary>
		/// Initializes a new instance of the <see cref="ContractNotificationService"/> class.
		/// </summary>
		/// <param name="settingsService">The settings service.</param>
		public ContractNotificationService(ISettingsService settingsService)
		{
			m_settingsService = settingsService;
		}

		#endregion

		#region methods

		private static OperationResult NotifyNextDepartment([NotNull] ts_DataPersContract contract,
		                                                    [NotNull] IMailerService mailerService,
		                                                    [NotNull] ContractValidationSettings settings)
		{
			Requires.NotNull(contract, "contract");
			Requires.NotNull(mailerService, "mailerService");
			Requires.NotNull(settings, "settings");

			// Each check below ends the method with success and sends nothing: the option is
			// disabled, there is no validation type, the current status is not found, or the
			// status has no mailing list.
			if (!settings.NotifyNextDepartment)
				return new OperationResult(true);
			if (contract.ContractType.PersContractValidationType == null)
				return new OperationResult(true);
			var status =
				contract.ContractType.PersContractValidationType.PersContractValidationStatus.FirstOrDefault(
					vs => vs.PersContractStatusId == contract.VertragsStatusNr);
			if (status == null)
				return new OperationResult(true);
			var mailingList = status.MailingList;
			if (mailingList == null)
				return new OperationResult(true);

			// Unlike the creator mail, the department subject and body are evaluated against the
			// contract. MoveNext is called once before either template is evaluated.
			var converter = new ContractConverter(contract);
			converter.MoveNext();
			var subject = converter.EvaluateString(settings.NotifyNextDepartmentSubject);
			var body = converter.EvaluateString(settings.NotifyNextDepartmentBody);
			AttachmentInfo? attachment = null;
			// Even when attaching is enabled, CreateMailAttachment can return null. The mail is
			// then sent without an attachment.
			if (settings.ConfirmationAsAttachmentForDepartment && contract.LatestContractConfirmation != null)
				attachment = CreateMailAttachment(contract.LatestContractConfirmation);

			mailerService.SendMailTo(mailingList, subject, body, attachment);

			return new OperationResult(true);
		}

		[CanBeNull]
		private static AttachmentInfo? CreateMailAttachment([NotNull] ts_DataPersContractConfirmation confirmation)
		{
			// Any exception while building or saving the document is swallowed and yields null, so
			// a broken confirmation never stops the notification.
			try
			{
				var attach = default(AttachmentInfo);
				Stream stream = new MemoryStream();
				var contractService = Dependency.Resolve<IContractService>();
				var document = contractService.CreateDocument(confirmation);
				document.Save(stream, SaveFormat.Pdf);
				// Rewinds the stream after saving so that the mailer reads the PDF from its first
				// byte.
				stream.Seek(0, SeekOrigin.Begin);
				attach.Stream = stream;
				attach.ContentId = "1";
				// The name joins the person name and the pretty-printed period with a space, is
				// passed through GetSafeFileName, and then gets the .pdf extension.
				attach.DisplayName =
					confirmation.Contract.PersonName.Add(confirmation.Contract.Period.PrettyPrint(), " ").GetSafeFileName().Add(".pdf");
				return attach;
			}
			catch
			{
				return null;
			}
		}

		private static OperationResult NotifyContractCreator([NotNull] ts_DataPersContract contract,
		                                                     [NotNull] IMailerService mailerService,
		                                                     [NotNull] ContractValidationSettings settings)
		{
			Requires.NotNull(contract, "contract");
			Requires.NotNull(mailerService, "mailerService");
			Requires.NotNull(settings, "settings");

			// A creator with no linked personnel record or no mail address is skipped before the
			// settings are checked.
			var personal = contract.UserCreate.PersObject;
			if (personal == null || 
				string.IsNullOrEmpty(personal.Mail))
				return new OperationResult(true);
			
			if (!settings.NotifyCreator)
				return new OperationResult(true);

			AttachmentInfo? attachment = null;
			if (settings.ConfirmationAsAttachmentForCreator && contract.LatestContractConfirmation != null)
				attachment = CreateMailAttachment(contract.LatestContractConfirmation);

			// The creator's subject and body are sent exactly as configured, without evaluation.
			// The two empty strings are passed in the parameter slots before the subject.
			mailerService.SendMailTo(personal.Mail, string.Empty,
				string.Empty, 
				settings.NotifyCreatorSubject,
				settings.NotifyCreatorBody, attachment);

			return new OperationResult(true);
		}

		/// <summary>
		/// Notifies the next department and/or the creator of a <see cref="ts_DataPersContract" />
		/// of a change in validation status.
		/// </summary>
		/// <param name="contract">The contract.</param>
		public OperationResult SendNotification(ts_DataPersContract contract)
		{
			// With no original status there is no change to report.
			if (contract.OriginalStatus == null)
				return new OperationResult(true);

			if (contract.ContractType.PersContractValidationType == null)
				return new OperationResult(true);

			var status =
				contract.ContractType.PersContractValidationType.PersContractValidationStatus.FirstOrDefault(
					vs => vs.PersContractStatusId == contract.VertragsStatusNr);


			if (status == null)
				return new OperationResult(true);

			// This stays null when the original status is not part of the validation type. The
			// department is then treated as the next one to notify.
			var lastStatus =
				contract.ContractType.PersContractValidationType.PersContractValidationStatus.FirstOrDefault(
					vs => vs.PersContractStatusId == contract.OriginalStatus.VertragsStatusNr);

			var settings = m_settingsService.GetGlobalSetting<ContractValidationSettings>();

			if (settings == null)
			{
				return new OperationResult(false,
				                           Resources.ContractNotificationService_SendNotification_NoSettingsMessage);
			}

			// Both notifications share this mailer.
			var mailerService = new SmtpMailerService(settings.SenderAccount);

			// Example: a change from Sort 2 to Sort 3 notifies the department, while 3 to 2 or an
			// equal sort does not. The creator is mailed in every case that reaches this point.
			if (lastStatus == null || status.Sort > lastStatus.Sort)
			{
				// send mail to next department
				var result = NotifyNextDepartment(contract, mailerService, settings);
				if (!result.Success)
					return result;
			}

			// send mail to creator of the contract
			return NotifyContractCreator(contract, mailerService, settings);
		}

		#endregion
	}
}
