/*
 * Adds budget views to a season. Calendar and SubscriptionIdDictionary build fresh results on
 * every read, while SeasonSeatingPlanPriceCategories loads once per instance and keeps its
 * dictionary in a field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo.Ticketing;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The budget values of a season (part 005).</summary>
    public partial class ts_DataSpielzeit
    {
        /// <summary>
        /// Stays null until the first read of SeasonSeatingPlanPriceCategories. Once the field is
        /// filled, that instance no longer sees later changes to the rows.
        /// </summary>
        private Dictionary<Tuple<ts_DataSeatingPlan, ts_DataPreise>, ts_DataSeasonSeatingPlanPriceCategories> m_seatingPlanPriceCategories;

        /// <summary>Every day of the season in the budget calendar.</summary>
        public IList<ts_DataKalender> Calendar
        {
            // Runs the calendar query on each read and returns a new list covering Start to Ende,
            // both days included.
            get { return ts_DataKalender.LoadDays(Connection, Start, Ende); }
        }

        /// <summary>The subscriptions offered in the season, by their number.</summary>
        public Dictionary<int, ts_DataAboSpz> SubscriptionIdDictionary
        {
            // ToDictionary throws when two subscriptions share an AboNr.
            get { return new ts_DataAboSpz_C(Connection, new[] { this }).ToDictionary(a => a.AboNr); }
        }

        /// <summary>The most incomes of the season by seating plan and price category.</summary>
        public Dictionary<Tuple<ts_DataSeatingPlan, ts_DataPreise>, ts_DataSeasonSeatingPlanPriceCategories> SeasonSeatingPlanPriceCategories
        {
            get
            {
                if (m_seatingPlanPriceCategories == null)
                {
                    List<ts_DataSeatingPlan> plans = new ts_DataSeatingPlan_C(Connection, false);
                    List<ts_DataPreise> prices = new ts_DataPreise_C(Connection);
                    m_seatingPlanPriceCategories = new Dictionary<Tuple<ts_DataSeatingPlan, ts_DataPreise>, ts_DataSeasonSeatingPlanPriceCategories>();
                    foreach (ts_DataSeasonSeatingPlanPriceCategories entry in Connection.Load(ts_DataSeasonSeatingPlanPriceCategories.SelectSql + " WHERE t.SeasonId = @p0",
                                                                                              record => new ts_DataSeasonSeatingPlanPriceCategories(Connection, record), SpzNr))
                    {
                        ts_DataSeatingPlan plan = plans.FirstOrDefault(p => p.SeatingPlanId == entry.SeatingPlanId);
                        ts_DataPreise price = prices.FirstOrDefault(p => p.PreisNr == entry.PreisNr);
                        // Rows whose plan or price category is not found in the lists loaded above
                        // are skipped. A later row with the same pair overwrites the earlier one,
                        // and the keys hold the objects loaded in this getter.
                        if (plan != null && price != null)
                            m_seatingPlanPriceCategories[Tuple.Create(plan, price)] = entry;
                    }
                }
                return m_seatingPlanPriceCategories;
            }
        }
    }
}
