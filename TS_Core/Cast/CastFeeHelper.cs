using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Dispo.Cast
{
    /// <summary>
    /// Reckons the fees of a role's basic cast positions per performance: a cast person's fee from
    /// the contract's role fee, an unnamed guest's from the role's fee in the season.
    /// </summary>
    public class CastFeeHelper
    {
        private readonly HashSet<int> m_guests;
        private readonly bool m_collectAllNnCasts;
        private readonly bool m_withCover;

        /// <param name="guests">The persons with guest contracts: their casts without a fee for the role count as unpaid guests, other persons' (the ensemble's) cost nothing.</param>
        /// <param name="collectAllNnCasts">Gives every cast no contract pays for as AllNNCasts too.</param>
        /// <param name="withCover">Counts the cover casts.</param>
        public CastFeeHelper(IEnumerable<ts_DataPersonal> guests, bool collectAllNnCasts, bool withCover)
        {
            m_guests = new HashSet<int>(guests.Where(p => p != null).Select(p => p.PersNr));
            m_collectAllNnCasts = collectAllNnCasts;
            m_withCover = withCover;
        }

        /// <summary>The fees of the position in each performance, from the role's casts and fees.</summary>
        public IEnumerable<CastInformation> SetupCastInformationForRole(IList<ts_DataAuff> performances, BasicCastPositionData position, IList<ts_DataBesetzungData> casts,
            IList<ts_DataPersContractRolle> roleContracts)
        {
            List<CastInformation> list = new List<CastInformation>();
            HashSet<int> positionPersons = position.BasicCast == null ? new HashSet<int>() : new HashSet<int>(position.BasicCast.Persons.Where(p => p != null).Select(p => p.PersNr));
            double guestFee = position.RoleSeason == null ? 0 : position.RoleSeason.GuestFee;
            foreach (ts_DataAuff performance in performances)
            {
                List<ts_DataBesetzungData> performanceCasts = casts.Where(c => c.AuffNr == performance.AuffNr && (m_withCover || !c.IsCover)).ToList();
                if (performanceCasts.Count == 0)
                {
                    // Nobody cast: an unnamed guest plays, unless the position names its person.
                    if (positionPersons.Count == 0)
                    {
                        list.Add(new CastInformation { NameType = DisplayedNameType.Nn, BasicCast = position, Activity = performance, Fee = guestFee });
                        if (m_collectAllNnCasts)
                            list.Add(new CastInformation { NameType = DisplayedNameType.AllNNCasts, BasicCast = position, Activity = performance, Fee = guestFee });
                    }
                    continue;
                }
                foreach (ts_DataBesetzungData cast in performanceCasts.Where(c => positionPersons.Count == 0 || positionPersons.Contains(c.PersNr)))
                {
                    ts_DataPersContractRolle fee = roleContracts.FirstOrDefault(f => f.PersContract != null && f.PersContract.PersNr == cast.PersNr && f.Period.ContainsDate(performance.Datum));
                    if (fee != null)
                        list.Add(new CastInformation { ContractRole = fee, NameType = DisplayedNameType.Named, BasicCast = position, Activity = performance, Cast = cast,
                            Fee = cast.IsCover ? fee.CoverFee : fee.VstHonorar });
                    else if (m_collectAllNnCasts && m_guests.Contains(cast.PersNr))
                        list.Add(new CastInformation { NameType = DisplayedNameType.AllNNCasts, BasicCast = position, Activity = performance, Cast = cast, Fee = guestFee });
                }
            }
            return list;
        }
    }
}
