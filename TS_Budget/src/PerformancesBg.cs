using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Dispo.History;
using Jalbeno.DataClasses.Dispo.Ticketing;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Dispo.Cast;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using CastInformation = Jalbeno.Dispo.Cast.CastInformation;

namespace Jalbeno.Budget
{
    /// <summary>
    /// Auswertung einer Serie / Einzeltermin
    /// </summary>
    public class PerformancesBg : IDataClass
    {
        #region fields

        private readonly ts_DataAuff m_activity;
        private ICollection<FeeCastItems> m_castFees;
        private IList<ts_DataCostActivity> m_costIncomeAct;
        private IDictionary<ts_DataCostType, double> m_cost;
        private IDictionary<ts_DataCostType, double> m_income;
        private readonly ReportSettings m_reportSettings;
        private readonly ITaxService m_taxService;
        private double? m_salesTaxValue;
        private double? m_reducedSalesTaxValue;
        private ts_DataKalender m_calenderDay;

        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="PerformancesBg"/> class.
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <param name="reportSettings">The report settings.</param>
        /// <param name="taxService">The tax service.</param>
        public PerformancesBg([NotNull] ts_DataAuff activity, [NotNull] ReportSettings reportSettings, [NotNull] ITaxService taxService)
        {
            Requires.NotNull(activity, "activity");
            Requires.NotNull(reportSettings, "reportSettings");
            Requires.NotNull(taxService, "taxService");
            m_activity = activity;
            m_reportSettings = reportSettings;
            m_taxService = taxService;
        }
        #endregion

        #region AccessProperties

        public bool WithSalesTax { get; set; }

        /// <summary>
        /// Gets the activity.
        /// </summary>
        /// <value>
        /// The activity.
        /// </value>
        [NotNull]
        public ts_DataAuff Activity
        {
            get { return m_activity; }
        }

        /// <summary>
        /// Start date
        /// </summary>
        public DateTime Start
        {
            get { return m_activity.Start; }
        }

        /// <summary>
        /// date
        /// </summary>
        public DateTime Date
        {
            get { return m_activity.Datum; }
        }

        /// <summary>
        /// date to sort
        /// </summary>
        public string SortDate
        {
            get { return m_activity.Start.ToString("yyyyMMddHH"); }
        }

        /// <summary>
        /// year and month name
        /// </summary>
        public string YearMonthName
        {
            get { return Start.ToString("yyyy MMMM"); }
        }

        /// <summary>
        /// year and month
        /// </summary>
        public string YearMonth
        {
            get { return Start.ToString("yyyyMM"); }
        }

        /// <summary>
        /// name of the production
        /// </summary>
        public string ProductionName
        {
            get { return m_activity.Titel; }
        }

        /// <summary>
        /// name of activity type
        /// </summary>
        public string EventName
        {
            get { return m_activity.AuffTyp.ShortPrintName; }
        }

        /// <summary>
        /// genre of the production
        /// </summary>
        public string GenreName
        {
            get { return m_activity.Stueck.Genre.Name; }
        }

        /// <summary>
        /// location of the event
        /// </summary>
        public string StageName
        {
            get { return m_activity.Buehne.ShortName; }
        }

        /// <summary>
        /// name of price catagory
        /// </summary>
        public string PriceName
        {
            get
            {
                string r = String.Empty;
                if (m_activity.EffectivPriceCategory != null)
                {
                    r = m_activity.EffectivPriceCategory.ShortName;
                }
                return r;
            }
            
        }

        /// <summary>
        /// price catagory
        /// </summary>
        [CanBeNull]
        public ts_DataPreise PriceGroup
        {
            get { return m_activity.EffectivPriceCategory; }
            set { m_activity.SpecialPriceCategory = value; }
        }

        /// <summary>
        /// The sale of tickets (booking) state of 
        /// </summary>
        [CanBeNull]
        public ts_DataVKStatus SaleState
        {
            get
            {
                if (m_activity.AuffDetails != null)
                {
                    return m_activity.AuffDetails.VKStatus;
                }
                return null;
            }
            set { AuffDetails.VKStatus = value; }
        }

        /// <summary>
        /// how many places are reserved for subscriptions
        /// </summary>
        public int? VisitorsQuota
        {
            get
            {
                if (m_activity.AuffDetails != null)
                {
                    return m_activity.AuffDetails.VisitorsQuota;
                }
                return null;
            }

            set { AuffDetails.VisitorsQuota = value; }
        }

        /// <summary>
        /// how many places were sold in total
        /// </summary>
        public int? VisitorsActual
        {
            get
            {
                if (m_activity.AuffDetails != null)
                {
                    return m_activity.AuffDetails.VisitorsActual;
                }
                return null;
            }
            set { AuffDetails.VisitorsActual = value; }
        }

        /// <summary>
        /// special seating plan
        /// </summary>
        [CanBeNull]
        public ts_DataSeatingPlan SpecialSeatingPlan 
        {
            get { return m_activity.SeatingPlan; }
            set { AuffDetails.SpecialSeatingPlan = value; }
        }

        /// <summary>
        /// average ticket price
        /// </summary>
        public double AveragePrice
        {
            get
            {
                double p;
                if (m_activity.EffectivPriceCategory != null)
                {
                    // The price category expects the purchase probability as a whole percentage.
                    // The cast truncates, so 85.9 becomes 85.
                    var buyProb = Frequency * 100; 
                    p = m_activity.EffectivPriceCategory.GetAveragePrice((int)buyProb);
                }
                else
                {
                    p = m_reportSettings.AveragePriceForNoEntry;
                }
                return p;
            }
        }

        /// <summary>
        /// number of seats on stage, -1 all
        /// </summary>
        public int? Places
        {
            get { return m_activity.EffectivPlaces; }
            set
            {
                if (value != null)
                {
                    m_activity.EffectivPlaces = (int)value;
                }
                else
                {
                    m_activity.EffectivPlaces = -1;
                }

            }
        }

        /// <summary>
        /// name of the subscriptions
        /// </summary>
        public string SubsctiptionNames
        {
            get
            {
                var s = String.Empty;
                if ((m_activity.Subscriptions != null) && (m_activity.Subscriptions.Count > 0))
                {
                    s = m_activity.Subscriptions.JoinToString(", ", aa => aa.Subscription == null ? String.Empty : aa.Subscription.Bez);
                }
                return s;
            }
        }

        /// <summary>
        /// cost/incomes
        /// </summary>
        public IList<ts_DataCostActivity> CostIncomeList
        {
            get
            {
                if (m_costIncomeAct == null)
                {
                    m_costIncomeAct = new ts_DataCostActivity_C(ts_evt.aktConnection, Activity);
                }
                return m_costIncomeAct;
            }
            set
            {
                m_costIncomeAct = value;
            }
        }

        /// <summary>
        /// cast fees
        /// </summary>
        public ICollection<FeeCastItems> CastFees
        {
            get { return m_castFees; }
            set { m_castFees = value; }
        }

        /// <summary>
        /// Gets the guest acter fee.
        /// </summary>
        /// <value>
        /// The guest acter.
        /// </value>
        public double GuestActerFee
        {
            get
            {
                if (m_castFees == null)
                    return 0;
                return m_castFees.Where(n => n.ItemType == ItemTypes.Cast && n.Role.RolleLtgD.IsSoli).Sum(n => n.Fee + (WithSalesTax ? n.SalesTaxValue : 0));
            }
        }

        /// <summary>
        /// Gets the guest leading.
        /// </summary>
        /// <value>
        /// The guest leading.
        /// </value>
        public double GuestLeadingFee     
        {
            get
            {
                if (m_castFees == null)
                    return 0;
                return m_castFees.Where(n => n.ItemType == ItemTypes.Cast && n.Role.RolleLtgD.IsLeading).Sum(n=> n.Fee + (WithSalesTax ? n.SalesTaxValue : 0)) ;
            }
        }

        /// <summary>
        /// Gets the guest acter charges.
        /// </summary>
        /// <value>
        /// The guest acter.
        /// </value>
        public double GuestActerCharges
        {
            get
            {
                if (m_castFees == null)
                    return 0;
                return m_castFees.Where(n => n.ItemType == ItemTypes.Cast && n.Role.RolleLtgD.IsSoli).Sum(aa => aa.Charges );
            }
        }

        /// <summary>
        /// Gets the guest leading charges.
        /// </summary>
        /// <value>
        /// The guest leading.
        /// </value>
        public double GuestLeadingCharges
        {
            get
            {
                if (m_castFees == null)
                    return 0;
                return m_castFees.Where(n => n.ItemType == ItemTypes.Cast && n.Role.RolleLtgD.IsLeading).Sum(aa => aa.Charges);
            }
        }

        /// <summary>
        /// Gets the guest collective.
        /// </summary>
        /// <value>
        /// The guest collective.
        /// </value>
        public double GuestCollectiveFee
        {
            get
            {
                if (m_castFees == null)
                    return 0;
                return m_castFees.Where(n => n.ItemType == ItemTypes.Cast && n.Role.RolleLtgD.IsCollective).Sum(n=> n.Fee + (WithSalesTax ? n.SalesTaxValue : 0));
            }
        }

        /// <summary>
        /// total costs (expences + extra cost)
        /// </summary>
        public double TotalCosts
        {
            // Cast items add fee, optional sales tax, social costs, charges and agency costs.
            // Agency costs are taken without the extra sales tax that the AgencyCosts property
            // adds.
            get
            {
                return ExtraCost + (m_castFees == null 
                    ? 0 
                    : m_castFees.Sum(n => n.Fee + (WithSalesTax ? n.SalesTaxValue : 0) + n.SocialCosts + n.Charges + n.AgencyCosts)); 
            }
          
        }

        /// <summary>
        /// Gets the ensemble bonus fee.
        /// </summary>
        /// <value>
        /// The ensemble bonus fee.
        /// </value>
        public double EnsembleBonusFee
        {
            get
            {
                if (m_castFees == null)
                    return 0;
                return m_castFees.Where(n => n.ItemType == ItemTypes.BonusFee).Sum(n=> n.Fee);
            }
        }

        #region Royalty

        /// <summary>
        /// royalty
        /// </summary>
        public double Royalty
        {
            get
            {
                if ((m_activity.Stueck.WorkVersion != null) && (m_activity.Stueck.WorkVersion.RoyaltyPercentage != null))
                {
                    return (double)m_activity.Stueck.WorkVersion.RoyaltyPercentage;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the VAT.
        /// </summary>
        /// <value>
        /// The VAT.
        /// </value>
        public double SalesTaxValue
        {
            // The rate is fetched once for the activity date and cached for the lifetime of this
            // instance.
            get
            {
                if(m_salesTaxValue == null)
                    m_salesTaxValue = m_taxService.GetTaxValue(ts_DataTaxes.TaxType.MwSt, Activity.Datum);

                return m_salesTaxValue.Value;
            }
        }

        /// <summary>
        /// Gets the reduced VAT.
        /// </summary>
        /// <value>
        /// The reduced VAT.
        /// </value>
        public double ReducedSalesTaxValue
        {
            get
            {
                if (m_reducedSalesTaxValue == null)
                    m_reducedSalesTaxValue = m_taxService.GetTaxValue(ts_DataTaxes.TaxType.VatRduced, Activity.Datum);
                return m_reducedSalesTaxValue.Value;
            }
        }

        /// <summary>
        /// Gets the royalty costs.
        /// </summary>
        /// <value>
        /// costs
        /// </value>
        public double RoyaltyCosts
        {
            // Royalty is charged as a percentage of the first income figure that is set, in this
            // order: actual, best case, worst case. If none is set, the result is 0. With sales
            // tax enabled, the reduced rate is added on top. For example, 10000 income at 8%
            // royalty is 800, and with a 7% reduced rate that becomes 856.
            get
            {
                var r = 0.0;
                // Without details the method returns 0 straight away, so no tax is added to a zero
                // amount.
                if (Activity.AuffDetails == null)
                    return 0;

                if (Activity.AuffDetails.IncomeActual != null)
                {
                    r = Activity.AuffDetails.IncomeActual.Value * Royalty / 100;
                }
                else if (Activity.AuffDetails.IncomeBestCase != null)
                {
                    r = Activity.AuffDetails.IncomeBestCase.Value * Royalty / 100;
                }
                else if (Activity.AuffDetails.IncomeWorstCase != null)
                {
                    r = Activity.AuffDetails.IncomeWorstCase.Value * Royalty / 100;
                }
                if(WithSalesTax)
                    r += r * ReducedSalesTaxValue/100;
                return r;
            }
        }
        #endregion

        /// <summary>
        /// Gets the cost unit.
        /// </summary>
        /// <value>
        /// The cost unit.
        /// </value>
        public string CostUnit
        {
            get
            {
                if (m_activity.CostUnit != null)
                {
                    return m_activity.CostUnit.Description;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Gets the cost unit no.
        /// </summary>
        /// <value>
        /// The cost unit.
        /// </value>
        public string CostUnitNo
        {
            get
            {
                if (m_activity.CostUnit != null)
                {
                    return m_activity.CostUnit.Number;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// extra costs
        /// </summary>
        public double ExtraCost
        {
            get
            {

                // The cost and income dictionaries are built once, on first use, and then kept. If
                // CostIncomeList is assigned after ExtraCost or FurtherIncome has been read, the
                // new list is not picked up.
                if (m_cost == null)
                {
                    MakeCostIncome();
                }
                return CalcIncomeCost(m_cost);
            }
        }

        /// <summary>
        /// other production costs
        /// </summary>
        public string ProductionCostOther
        {
            get 
            {
                var r = 0.0;
                var cp = m_activity.Stueck.Costs.Where(aa => (aa.Cost.CostOrIncome == CostIncome.Cost) && (aa.Cost.ProPerformance == CostsPer.Month));
                foreach (var c in cp)
                {
                    r += c.CostValue;
                }
                return r.ToString("N2");
            }
        }

        private double CalcIncomeCost(IEnumerable<KeyValuePair<ts_DataCostType, double>> val)
        {
            double r = 0.0;
            foreach (KeyValuePair<ts_DataCostType, double> ci in val)
            {
                switch (ci.Key.ProPerformance)
                {
                    case CostsPer.Production:
                        r += ci.Value;
                        break;

                    case CostsPer.Show:
                        r += ci.Value * Visitors;
                        break;

                    default:
                        break;
                }
            }
            return r;
        }
        /// <summary>
        /// total of the social costs
        /// </summary>
        public double SocialCosts
        {
            get
            {
                if (m_castFees != null)
                {
                    return m_castFees.Sum(aa => aa.SocialCosts);
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the agency costs.
        /// </summary>
        /// <value>
        /// The agency costs.
        /// </value>
        public double AgencyCosts
        {
            // Sales tax uses the full rate here and is applied to the summed agency costs, not to
            // each item separately.
            get
            {
                if (m_castFees == null)
                    return 0;

                var agencyCosts = m_castFees.Sum(aa => aa.AgencyCosts);
                if(WithSalesTax)
                    agencyCosts += agencyCosts* SalesTaxValue/100;
                return agencyCosts;
            }
        }

        /// <summary>
        /// seat count of the subscriptions
        /// </summary>
        public int SubscriptionPlaces
        {
            get
            {
                var r = 0;
                if (m_activity.Subscriptions != null)
                {
                    foreach (ts_DataAbo_Auff aa in m_activity.Subscriptions)
                    {
                        // Assumes every subscription link has a Subscription. SubsctiptionNames
                        // tolerates a null one.
                        r += aa.Subscription.Places;
                    }
                }
                return r;
            }
        }

        /// <summary>
        /// income of the subscriptions
        /// </summary>
        public double SubscriptionIncome
        {
            get
            {
                var r = 0.0;
                if (m_activity.Subscriptions != null)
                {
                    foreach (ts_DataAbo_Auff aa in m_activity.Subscriptions)
                    {
                        r += aa.Subscription.Places * aa.Subscription.AvaragePrice;
                    }
                }
                return r;
            }
        }

        /// <summary>
        /// Gets the ticket free sale income.
        /// </summary>
        /// <value>
        /// The ticket free sale income.
        /// </value>
        public double TicketFreeSaleIncome
        {
            get 
            {
                return FreeSalePlaces * AveragePrice;
            }
        }
        
        /// <summary>
        /// ticket sale
        /// </summary>
        public double TicketSale
        {
            get
            {
                return TicketFreeSaleIncome + SubscriptionIncome;
            }
        }

        /// <summary>
        /// further incomes
        /// </summary>
        public double FurtherIncome
        {
            get
            {
                if(m_income == null)
                    MakeCostIncome();
                return CalcIncomeCost(m_income);
            }
        }

        /// <summary>
        /// total incomes
        /// </summary>
        public double TotalIncome
        {
            get
            {
                return TicketSale + FurtherIncome;
            }
        }

        /// <summary>
        /// seat counted after the probability of frequentation
        /// </summary>
        public int FreeSalePlaces
        {
            // Seats for free sale are the places left after subscriptions, floored at 0 and scaled
            // by Frequency. For example, 500 places with 120 subscription places at a Frequency of
            // 0.85 give Convert.ToInt32(380 * 0.85) = 323. A null Places counts as 0.
            get
            {
                var places = Places == null ? 0 : Places.Value;
                var r = places - SubscriptionPlaces;
                if (r < 0)
                    r = 0;
                // Convert.ToInt32 rounds half to even, so 0.5 rounds to 0 and 1.5 rounds to 2.
                var q = Convert.ToInt32(r * Frequency);
                // The result never exceeds the total places. This matters when Frequency is above
                // 1, which happens if BaseCapacity lifts the rate while the percentage stays
                // within 100.
                if (q > places)
                    q = places;
                
                return q;
            }
        }

        /// <summary>
        /// visitors in total
        /// </summary>
        public int Visitors
        {
            get
            {
                return (FreeSalePlaces + SubscriptionPlaces);
            }
        }

        /// <summary>
        /// capacity for week day
        /// </summary>
        public double CapacityOffsetWeekday
        {
            // Writing the offset changes the shared report settings for this weekday, which
            // affects every performance that uses the same settings.
            get { return m_reportSettings.GetDayValue(Start.DayOfWeek); }
            set { m_reportSettings.SetDayValue(Start.DayOfWeek, value); }
        }

        /// <summary>
        /// capacity for month
        /// </summary>
        public double CapacityOffsetMonth
        {
            get { return m_reportSettings.GetMonthValue(Start.Month); }
            set { m_reportSettings.SetMonthValue(Start.Month, value); }
        }

        /// <summary>
        /// Gets or sets the capacity offset day.
        /// </summary>
        /// <value>
        /// The capacity offset day.
        /// </value>
        public double CapacityOffsetDay
        {
            // The getter reloads the calendar day on every read and remembers it. The setter only
            // saves when a getter has already found a day; otherwise the value is dropped. A
            // failed save throws with the returned message.
            get
            {
                m_calenderDay = ts_evt.BasicCache.GetCalenderDay(m_activity.Datum).Calendar;
                if( m_calenderDay != null)
                    return m_calenderDay.CapacityOffset;
                return 0;
            }
            set
            {
                if (m_calenderDay != null)
                {
                    m_calenderDay.CapacityOffset = value;
                    String errorMessage;
                    if (! m_calenderDay.Save(out errorMessage))
                    {
                        throw new Exception(errorMessage);
                    }
                }

            }
        }

        /// <summary>
        /// capacity for time of the activity
        /// </summary>
        public double CapacityOffsetTime
        {
            get { return m_reportSettings.GetCapacityOffsetByTime(m_activity.Start); }
        }

        /// <summary>
        /// capacity for the price group
        /// </summary>
        public double CapacityOffsetPrice
        {
            get { return m_reportSettings.GetPriceGroupCapacityOffset(m_activity.PreisNr.GetValueOrDefault()); }
        }

        /// <summary>
        /// capacity offset of the production
        /// </summary>
        public double CapacityOffsetProduction
        {
            get { return m_reportSettings.GetProductionCapacityOffset(m_activity.Snr , m_activity.Season.SpzNr); }
        }

        /// <summary>
        /// capacity offset of the activity type
        /// </summary>
        public double CapacityOffsetActivetyType
        {
            get { return m_reportSettings.GetActivityTypeCapacityOffset(m_activity.AuffTyp.AuffTNr); }
        }

        /// <summary>
        /// Gets or sets the capacity offset activety person.
        /// </summary>
        /// <value>
        /// The capacity offset activety person.
        /// </value>
        public double CapacityOffsetActivetyPerson { get; set; }

        /// <summary>
        /// capacity offset of the subscription
        /// </summary>
        public double CapacityOffsetSubscription
        {
            // Assumes Subscriptions is never null. Other members here check for null first.
            get { return m_activity.Subscriptions.Count > 0 ? m_reportSettings.CapacityOffsetSubPerfomance : 0; }
        }

        /// <summary>
        /// base capacity
        /// </summary>
        public double BaseCapacity
        {
            get
            {
                if (m_reportSettings.AverageOldSeasons != 0)
                {
                    return m_reportSettings.AverageOldSeasons;
                }
                // A stored average of 0 is treated as unset, and a neutral factor of 1 is used
                // instead.
                return 1;
            }
        }


        /// <summary>
        /// Frequentation rate
        /// </summary>
        public double Frequency
        {
            get { return FrequencyMultiplied100 / 100; }
        }

        /// <summary>
        /// base for the Frequentation rate
        /// </summary>
        public double FrequencyMultiplied100
        {
            // The attendance estimate in percent is 100 plus the sum of all capacity offsets,
            // multiplied by BaseCapacity and capped at 100. For example, offsets summing to -15
            // with a BaseCapacity of 1.2 give (100 - 15) * 1.2 = 102, which is capped to 100.
            // There is no lower bound, so large negative offsets can produce a negative rate.
            get
            {
                // CapacityOffsetSubscription is not part of this sum.
                var r = CapacityOffsetWeekday +
                        CapacityOffsetMonth + 
                        CapacityOffsetDay + 
                        CapacityOffsetTime +
                        CapacityOffsetPrice +
                        CapacityOffsetProduction +
                        CapacityOffsetActivetyType +
                        CapacityOffsetActivetyPerson;
                r += 100;
                r *= BaseCapacity;
                if (r > 100)
                {
                    return 100;
                }
                return r;
            }
        }

        /// <summary>
        /// incomes best case
        /// </summary>
        public double? IncomeBestCase
        {
            // Without details the getter returns 0, not null. The setter creates the details on
            // demand.
            get
            {
                if (m_activity.AuffDetails != null)
                    return m_activity.AuffDetails.IncomeBestCase;
                return 0;
            }
            set
            {
                AuffDetails.IncomeBestCase = value;
            }
        }

        /// <summary>
        /// incomes worst case
        /// </summary>
        public double? IncomeWorstCase
        {
            get
            {
                if (m_activity.AuffDetails != null)
                    return m_activity.AuffDetails.IncomeWorstCase;
                return 0;
            }
            set
            {
                AuffDetails.IncomeWorstCase = value;
            }
        }

        /// <summary>
        /// actual incomes
        /// </summary>
        public double? IncomeActual
        {
            get
            {
                if (m_activity.AuffDetails != null)
                    return m_activity.AuffDetails.IncomeActual;
                return 0;
            }
            set
            {
                AuffDetails.IncomeActual = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [income actual is temporary].
        /// </summary>
        /// <value>
        /// <c>true</c> if [income actual is temporary]; otherwise, <c>false</c>.
        /// </value>
        public bool IncomeActualIsTemporary
        {
            get
            {
                if (m_activity.AuffDetails != null)
                    return m_activity.AuffDetails.IncomeActualIsTemporary;

                return false;
            }
            set { AuffDetails.IncomeActualIsTemporary = value; }
        }

        /// <summary>
        /// Gets or sets the budget note.
        /// </summary>
        /// <value>
        /// The budget note.
        /// </value>
        public string BudgetNote
        {
            get
            {
                if (m_activity.AuffDetails != null)
                    return m_activity.AuffDetails.BudgetNote;

                return null;
            }
            set { AuffDetails.BudgetNote = value; }
        }

        
        /// <summary>
        /// maximum of the ticket sale
        /// </summary>
        [CanBeNull]
        public double? IncomeMax
        {
            // The maximum income is resolved in this order: a value stored on the activity
            // details, then the season entry for the seating plan and price category, then the
            // price category's own maximum. Without a price category the result is null.
            get
            {
                if (m_activity.AuffDetails != null)
                {
                    if (m_activity.AuffDetails.IncomeMax != null)
                        return m_activity.AuffDetails.IncomeMax.Value;
                }

                if (m_activity.EffectivPriceCategory != null)
                {
                    if (m_activity.SeatingPlan != null)
                    {
                        ts_DataSeasonSeatingPlanPriceCategories spc;
                        m_activity.Season.SeasonSeatingPlanPriceCategories.TryGetValue(new Tuple<ts_DataSeatingPlan, ts_DataPreise>(m_activity.SeatingPlan, m_activity.EffectivPriceCategory), out spc);
                        if (spc != null)
                        {
                            if (spc.IncomeMax != null)
                                return spc.IncomeMax.Value;
                        }
                    }
                    return m_activity.EffectivPriceCategory.IncomeMax;
                }
                return null;
            }
            set
            {
                // A value of -1 is treated the same as null: the stored maximum is cleared, so the
                // getter falls back to the season or category maximum.
                if (value != null && ((double) value != -1 && value != null))
                {
                    AuffDetails.IncomeMax = value;
                }
                else
                {
                    AuffDetails.IncomeMax = null;
                }
            }
        }

        /// <summary>
        /// percentage of the actual incomes regarding to the maximum
        /// </summary>
        public double IncomeActualMaxProz
        {
            // The result is a fraction, not a percentage. It is 0 whenever the maximum is missing
            // or not positive.
            get
            {
                if ((IncomeActual != null) && (IncomeMax != null) && ((double)IncomeMax > 0))
                {
                    return IncomeActual.Value / (double)IncomeMax.Value;
                }
                return 0;
            }
        }

        /// <summary>
        /// percentage of the best case of the actual incomes regarding to the maximum
        /// </summary>
        public double IncomeBestCaseProz
        {
            get
            {
                if ((IncomeBestCase != null) && (IncomeMax != null) && ((double)IncomeMax > 0))
                {
                    return IncomeBestCase.Value / (double)IncomeMax.Value;
                }
                return 0;
            }
            // The percentage is expected as a fraction, for example 0.8 for 80%. When there is no
            // maximum, or the maximum is 0, the assignment is silently ignored.
            set
            {
                if( (IncomeMax == null) || ((double)IncomeMax == 0) )
                    return;
                IncomeBestCase = IncomeMax * value;
            }
        }

        /// <summary>
        /// percentage of the worst case of the actual incomes regarding to the maximum
        /// </summary>
        public double IncomeWorstCaseProz
        {
            get
            {
                if ((IncomeWorstCase != null) && (IncomeMax != null) && ((double)IncomeMax > 0))
                {
                    return (double)IncomeWorstCase / ((double)IncomeMax);
                }
                return 0;
            }
            set
            {
                if ((IncomeMax == null) || ( (double)IncomeMax == 0))
                    return;
                IncomeWorstCase = (double) IncomeMax * value;
            }
        }

        /// <summary>
        /// incomes for the middle case
        /// </summary>
        public double IncomeMiddleCase
        {
            get
            {
                if ((IncomeWorstCase != null) && (IncomeBestCase != null))
                {
                    return (double)(IncomeWorstCase + IncomeBestCase) / 2;
                }
                return 0;
            }
        }

        /// <summary>
        /// percentage of the incomes for the middle case
        /// </summary>
        public double IncomeMiddleCaseProz
        {
            get
            {
                if ((IncomeMax != null) && (IncomeMax > 0))
                {
                    return (double)IncomeMiddleCase / (double)IncomeMax;
                }
                return 0;
            }
        }

        /// <summary>
        /// general data of the activity
        /// </summary>
        private ts_DataAuffDetails AuffDetails
        {
            // Creates and attaches an empty details record on first write access. Getters
            // elsewhere check m_activity.AuffDetails directly, so that reading alone never creates
            // one.
            get
            {
                if (m_activity.AuffDetails == null)
                {
                    ts_DataAuffDetails e = new ts_DataAuffDetails_C(ts_evt.aktConnection).GetNew();
                    m_activity.AuffDetails = e;
                }
                return m_activity.AuffDetails;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets notes and updates as String
        /// </summary>
        /// <param name="fieldName">The name of the field.</param>
        /// <param name="skip">The number of entries to skip.</param>
        [CanBeNull]
        public string GetFieldHistoryText([NotNull]string fieldName, int skip = 0)
        {
            if (m_activity.AuffDetails != null)
            {
                // The field name is matched case-insensitively. Older entries can be left out
                // through skip.
                var result = m_activity.AuffDetails.FieldChangeHistory.Where(n => n.FieldName.Equals(fieldName, StringComparison.InvariantCultureIgnoreCase))
                                           .Skip(skip);

                // Each history line is the change date in general short format followed by the new
                // value, with "--" shown for an empty value.
                return result.JoinToString("\n", n => n.ChangeDate.ToString("g").Add( string.IsNullOrEmpty(n.NewValue) ? "--" : n.NewValue, " -> "));
            }
            return null;
        }

        /// <summary>
        /// Listung der Costen und Income wird gemacht.
        /// </summary>
        private void MakeCostIncome()
        {
            m_cost = new Dictionary<ts_DataCostType, double>();
            m_income = new Dictionary<ts_DataCostType, double>();

            if (m_activity.Stueck.Costs != null)
            {
                if (m_activity.AuffTyp.Category == ts_Category.Performance)
                {
                    foreach (ts_DataCostProduction ic in m_activity.Stueck.Costs.Where(aa => aa.Cost.ProPerformance != CostsPer.Month))
                    {
                        if (ic.Cost.CostOrIncome == CostIncome.Cost)
                        {
                            m_cost.Add(ic.Cost, (double)ic.CostValue);
                        }
                        else
                        {
                            m_income.Add(ic.Cost, (double)ic.CostValue);
                        }
                    }
                }
                // Activity entries are applied after the production entries with AddOrSet, so an
                // activity value for the same cost type replaces the production value. Production
                // entries use Add, so a repeated cost type within the production list throws.
                if (m_costIncomeAct != null)
                {
                    foreach (ts_DataCostActivity ci in m_costIncomeAct.Where(aa => aa.Cost.ProPerformance != CostsPer.Month))
                    {
                        if (ci.Cost.CostOrIncome == CostIncome.Cost)
                        {
                            m_cost.AddOrSet(ci.Cost, (double)ci.CostValue);
                        }
                        else
                        {
                            m_income.AddOrSet(ci.Cost, (double)ci.CostValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the performance filled in BG.
        /// </summary>
        /// <param name="af">The activity filter.</param>
        /// <param name="withFees">if set to <c>true</c> [with fees].</param>
        /// <param name="withNN">if set to <c>true</c> [with NN].</param>
        /// <param name="costCenters">The cost centers.</param>
        /// <param name="positionsWithoutCostCenters">if set to <c>true</c> [positions without cost centers].</param>
        public static IList<PerformancesBg> GetPerformanceBGList(ActivityFilter af, bool withFees, bool withNN, [CanBeNull] IList<ts_DataCostCenter> costCenters, bool positionsWithoutCostCenters)
        {
            // Forces the filter to performances only. This changes the caller's filter object.
            af.BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.Performance;
            // Settings are built once for all seasons overlapping the period and shared by every
            // returned instance, so setters that change them affect all of them.
            ReportSettings rs = new ReportSettings(ts_DataSpielzeit_C.GetOverlappingSeasons(af.Period)); 

            ts_DataAuff_C akt_c = new ts_DataAuff_C(ts_evt.aktConnection, af);

            akt_c.LoadAbo();

            ts_DataStueck_C st_c = akt_c.LoadStuecke(true);
            st_c.LoadCosts();
            st_c.LoadSeasons();
            st_c.LoadRoles(null);
            
            akt_c.LoadAuffDetails();
            var castInfo = new Dictionary<ts_DataAuff, List<CastInformation>>();

            if(withNN)
            {
                var fc = new ts_DataPersContractRolle_C(ts_evt.aktConnection, new PersContractRolleFilter { Period =  af.Period });
                fc.LoadRollen();
                fc.LoadContracts();
                var seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(af.Period);
                var castFees = BudgetReporthelper.LoadCastInfoForMultipleSeasons(seasons, st_c, fc, new List<ts_DataRolleLeitung>());
                // Only the entry for all unnamed (NN) casts is used, and the indexer throws if
                // that key is absent.
                var nn = castFees[new Tuple<ts_DataPersContractRolle, DisplayedNameType>(null, DisplayedNameType.AllNNCasts)];
                castInfo = nn.GroupBy(g => g.Activity).ToDictionary(g => g.Key, g => g.ToList() );
            }

            var l = new List<PerformancesBg>(akt_c.Count);
            var dict = new Dictionary<int, PerformancesBg>(akt_c.Count);
            var taxService = Dependency.Resolve<ITaxService>();
            var attendPersList = ts_DataPersEmployee_C.GetActivityCapacityDictonary(akt_c);
            double capOffset;
            List<CastInformation> nnList;
            foreach(ts_DataAuff akt in akt_c)
            {
                PerformancesBg p = new PerformancesBg(akt, rs, taxService);
                if (attendPersList.TryGetValue(akt.AuffNr, out capOffset))
                {
                    p.CapacityOffsetActivetyPerson = capOffset;
                }
                if (withNN && castInfo.TryGetValue(akt, out nnList))
                {
                    p.GuestNN = nnList.Sum(a => a.Fee);
                }
                l.Add(p);
                // Instances are keyed by akt.Value, so that fee groups and cost rows can be
                // matched back to them. A repeated key throws.
                dict.Add(akt.Value, p);
            }

            if( withFees)
            {
                var cfh = new CastFeeManager(af.Period, ts_Module.Dispo)
                              {
                                  CostCenter = costCenters == null ? null : new HashSet<ts_DataCostCenter>(costCenters),
                                  PositionsWithoutCostCenters = positionsWithoutCostCenters,
                                  ContractTypeTypesFilter = new[] { ts_DataPersContractType.ts_VArt.All, default(ts_DataPersContractType.ts_VArt) }, 
                                  AddChargesItems = true,
                                  PreLoadContractDetails = true
                              };
                var fees = cfh.GetCastFees();
                // Fees are assigned to the performance of their first cast entry. Groups with no
                // matching instance are dropped.
                foreach (var ff in fees.GroupBy(n => n.Casts.First().AuffNr))
                {
                    PerformancesBg perf;
                    if (dict.TryGetValue(ff.Key, out perf))
                    {
                        perf.CastFees = ff.ToList();
                    }
                }
            }

            var costAct = new ts_DataCostActivity_C(ts_evt.aktConnection, akt_c);
            

            foreach (var n in costAct.GroupBy(aa => aa.ActivityId))
            {
                // Every cost row is expected to belong to a loaded activity; the indexer throws
                // otherwise.
                dict[n.Key].CostIncomeList = n.ToList();
            }
            return l;
        }

        /// <summary>
        /// Gets or sets the guest NN.
        /// </summary>
        /// <value>
        /// The guest NN.
        /// </value>
        public double GuestNN { get; set; }

        #endregion


        #region IDataClass Members

        /// <summary>
        /// Saves the specified error message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public bool Save(out string message)
        {
            // The activity details are saved even when saving the details record fails. The
            // message that is returned comes from the last save attempted.
            var res = true;
            if (m_activity.AuffDetails != null)
            {
                res = m_activity.AuffDetails.Save(out message);
            }

            if (!m_activity.SaveActivetyDetails(out message))
                res = false;

            return res;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is new.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is new; otherwise, <c>false</c>.
        /// </value>
        public bool IsNew
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public bool IsDirty
        {
            get
            {
                if (m_activity.IsDirty)
                    return true;

                return (m_activity.AuffDetails != null) && (m_activity.AuffDetails.IsDirty);
            }
        }

        /// <summary>
        /// Deletes this instance. Not supported.
        /// </summary>
        public bool Delete()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Rejects the changes. Not supported.
        /// </summary>
        public void RejectChanges()
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
