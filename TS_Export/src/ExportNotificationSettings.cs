/*
 * Holds the export notification options, saved as XML under the ExportNotificationSettings root.
 */
using System.Xml.Serialization;
using Jalbeno.Core.Mailing;
using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Export
{
    [XmlRoot("ExportNotificationSettings")]
    [SettingsInfo("Export", "ExportNotification")]
    public class ExportNotificationSettings
    {
        /// <summary>
        /// Each channel, the log and email, has its own on/off flag and its own condition.
        /// </summary>
        public bool WriteToLogEnabled { get; set; }

        public bool SendEmailEnabled { get; set; }

        public ExportNotifyCondition WriteToLogCondition { get; set; }

        public ExportNotifyCondition SendEmailCondition { get; set; }

        public string EmailReceiver { get; set; }

        public SendMailAccount SenderAccount { get; set; }
    }
}
