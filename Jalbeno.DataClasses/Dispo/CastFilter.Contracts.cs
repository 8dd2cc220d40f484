using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class CastFilter
    {
        private bool? m_withCover;
        private bool? m_withCanceledActivities;
        private bool? m_withCanceledCast;

        /// <summary>Only entries of the role.</summary>
        public ts_DataBesetzungStd Role { get; set; }

        /// <summary>Only entries in one of the states.</summary>
        public IEnumerable<ts_DataCastStatus> CastStatus { get; set; }

        /// <summary>Only entries of the contract: of its person, in its period, in the roles of its fees.</summary>
        public ts_DataPersContract Contract { get; set; }

        /// <summary>Only entries of the persons of the contracts, each in the period of its contract.</summary>
        public IEnumerable<ts_DataPersContract> ContractsOrPerson { get; set; }

        /// <summary>Only entries no contract date was made from.</summary>
        public bool HasNoContractDate { get; set; }

        /// <summary>Loads the roles of the entries along.</summary>
        public bool PreloadRoles { get; set; }

        /// <summary>Whether cover entries are kept (they are unless set false).</summary>
        public bool WithCover
        {
            get { return m_withCover ?? true; }
            set { m_withCover = value; }
        }

        /// <summary>Whether entries of canceled activities are kept (they are unless set false).</summary>
        public bool WithCanceledActivities
        {
            get { return m_withCanceledActivities ?? true; }
            set { m_withCanceledActivities = value; }
        }

        /// <summary>Whether canceled entries are kept (they are unless set false).</summary>
        public bool WithCanceledCast
        {
            get { return m_withCanceledCast ?? true; }
            set { m_withCanceledCast = value; }
        }
    }
}
