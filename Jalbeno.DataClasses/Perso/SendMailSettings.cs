using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Whether the files of an export are mailed, and to which mailing lists (ts_DataVerteiler ids).</summary>
    public class SendMailSettings
    {
        public SendMailSettings()
        {
            MailingReceivers = new List<int>();
        }

        public bool MailExportedFilesEnabled { get; set; }

        public List<int> MailingReceivers { get; set; }
    }
}
