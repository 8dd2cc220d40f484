using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZeitkonten
    {
        private object[] m_yearClose;

        /// <summary>The account's year close columns and whether absences may book on it (read once).</summary>
        private object[] YearCloseValues
        {
            get
            {
                return m_yearClose ?? (m_yearClose = Connection.Load("SELECT t.TransferValueOnYearClose, t.TransferSettings, t.IsUsableInAbsenceShift FROM ZeitKonten t WHERE t.ZeitKtoNr = @p0",
                    record => new object[] { Field<TransferValueOnYearClose>(record, 0), Field<string>(record, 1), Field<bool>(record, 2) }, ZeitKtoNr).FirstOrDefault()
                    ?? new object[] { TransferValueOnYearClose.No, string.Empty, false });
            }
        }

        /// <summary>Whether the balance is carried over or paid out at the year's close.</summary>
        public TransferValueOnYearClose TransferValueOnYearClose
        {
            get { return (TransferValueOnYearClose)YearCloseValues[0]; }
        }

        /// <summary>How the balance is closed; null when nothing is set.</summary>
        public TransferValueOnYearCloseSettings TransferValueOnYearCloseSettings
        {
            get
            {
                string xml = (string)YearCloseValues[1];
                if (string.IsNullOrEmpty(xml))
                    return null;
                using (var reader = new StringReader(xml))
                {
                    return (TransferValueOnYearCloseSettings)new XmlSerializer(typeof(TransferValueOnYearCloseSettings)).Deserialize(reader);
                }
            }
        }

        /// <summary>Whether absences entered for a shift may book on the account.</summary>
        public bool IsUsableInAbsenceShift
        {
            get { return (bool)YearCloseValues[2]; }
        }
    }
}
