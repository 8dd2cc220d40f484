/*
 * Holds the mail settings for contract validation as a plain XML-serializable object: one group of
 * flags, subject and body for notifying the next department, a parallel group for notifying the
 * creator, and the sender account used for both.
 */
using System;
using System.Xml.Serialization;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Mailing;

namespace Jalbeno.Contract
{
    [SettingsInfo("Contract", "Validation")]
    [XmlRoot]
    public class ContractValidationSettings : IValidationSettings
    {
        public ContractValidationSettings()
        {
            // XmlSerializer runs this constructor before reading elements, so SenderAccount is
            // non-null even when the XML omits it.
            this.SenderAccount = new SendMailAccount();
        }

        public Boolean NotifyNextDepartment { get; set; }

        public String NotifyNextDepartmentSubject { get; set; }

        public String NotifyNextDepartmentBody { get; set; }

        public Boolean ConfirmationAsAttachmentForDepartment { get; set; }

        public Boolean NotifyCreator { get; set; }

        public String NotifyCreatorSubject { get; set; }

        public String NotifyCreatorBody { get; set; }

        public Boolean ConfirmationAsAttachmentForCreator { get; set; }

        public SendMailAccount SenderAccount { get; set; }
    }
}
