using Jalbeno.Core.Mailing;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>
    /// The notification settings of a validation (stored as XML): whether the next department (those who
    /// may set the next status) and the creator are told of a status change, the subjects and texts of
    /// those mails (with [field] placeholders) and the account they are sent from.
    /// </summary>
    public abstract class ValidationSettingsBase
    {
        protected ValidationSettingsBase()
        {
            NotifyNextDepartmentSubject = string.Empty;
            NotifyNextDepartmentBody = string.Empty;
            NotifyCreatorSubject = string.Empty;
            NotifyCreatorBody = string.Empty;
        }

        public bool NotifyNextDepartment { get; set; }

        public string NotifyNextDepartmentSubject { get; set; }

        public string NotifyNextDepartmentBody { get; set; }

        public bool NotifyCreator { get; set; }

        public string NotifyCreatorSubject { get; set; }

        public string NotifyCreatorBody { get; set; }

        public SendMailAccount SenderAccount { get; set; }
    }
}
