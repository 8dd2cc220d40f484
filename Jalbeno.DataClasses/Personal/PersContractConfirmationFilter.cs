using System;
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>Selects the documents of contracts for the contract tracking: of the contracts, of the kinds, in a state of their tracking.</summary>
    public class PersContractConfirmationFilter
    {
        /// <summary>The states of the tracking a document may be in.</summary>
        public enum TrackingFilter
        {
            /// <summary>All documents.</summary>
            All = 0,
            /// <summary>Documents with a step of their kind's workflow not yet done.</summary>
            AbTo = 1,
            /// <summary>Documents with a step not yet done that the user (or a role of the user) does.</summary>
            AbToDataGroup = 2,
            /// <summary>Documents without any tracking entry.</summary>
            AbNoTracking = 3,
            /// <summary>Documents with tracking entries and steps not yet done.</summary>
            AbTrackingInProgress = 4
        }

        public IEnumerable<ts_DataPersContract> Contracts { get; set; }

        /// <summary>Only documents of these kinds (null: all).</summary>
        public IEnumerable<ts_DataPersContractConfirmation.ts_DocumentType> Documenttypes { get; set; }

        public TrackingFilter Filter { get; set; }

        /// <summary>Only documents whose last tracking date is before the day.</summary>
        public DateTime? LastStatusOlderDate { get; set; }
    }
}
