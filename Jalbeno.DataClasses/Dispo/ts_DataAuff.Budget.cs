using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo.Ticketing;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The budget values of a performance (part 005): its seats, seating plan and price category.</summary>
    public partial class ts_DataAuff
    {
        private object[] m_storedBudgetValues;

        /// <summary>Puts the activity into exactly the season subscriptions given (table Abo_Auff).</summary>
        public void SaveSubscriptions(IEnumerable<ts_DataAboSpz> subscriptions)
        {
            HashSet<int> chosen = new HashSet<int>(subscriptions.Select(s => s.AboNr));
            HashSet<int> present = new HashSet<int>(Subscriptions.Select(s => s.AboNr));
            foreach (int aboNr in present.Where(n => !chosen.Contains(n)))
                Connection.ExecuteNonQuery("DELETE FROM Abo_Auff WHERE AuffNr = @p0 AND AboNr = @p1", AuffNr, aboNr);
            foreach (int aboNr in chosen.Where(n => !present.Contains(n)))
                Connection.ExecuteNonQuery("INSERT INTO Abo_Auff (AboAuffID, AboNr, AuffNr, LastModified) SELECT COALESCE(MAX(AboAuffID), 0) + 1, @p0, @p1, @p2 FROM Abo_Auff", aboNr, AuffNr, DateTime.Now);
            m_subscriptions = null;
        }

        /// <summary>The start and end time as "HH:mm-HH:mm".</summary>
        public string Times()
        {
            return Times(string.Empty);
        }

        /// <summary>The state as the state of an appointment: planned, fixed, or (cancelled) free.</summary>
        public Framework.eAppStatus AppStatus
        {
            get { return Status == ts_AuffStatus.Fixiert ? Framework.eAppStatus.Fixed : Status == ts_AuffStatus.Abgesagt ? Framework.eAppStatus.Free : Framework.eAppStatus.Planned; }
        }

        /// <summary>The seats of this performance instead of the stage's; null for the stage's.</summary>
        public int? SpecialPlaces { get; set; }

        /// <summary>The seats of the performance: its own, else the stage's. -1 sets the stage's.</summary>
        public int EffectivPlaces
        {
            get { return SpecialPlaces ?? (Buehne == null ? 0 : Buehne.Plaeze); }
            set { SpecialPlaces = value < 0 ? (int?)null : value; }
        }

        /// <summary>The seating plan of the performance: the details' special one, else the stage's first active one.</summary>
        public ts_DataSeatingPlan SeatingPlan
        {
            get
            {
                if (AuffDetails != null && AuffDetails.SpecialSeatingPlan != null)
                    return AuffDetails.SpecialSeatingPlan;
                return new ts_DataSeatingPlan_C(Connection, true).Where(p => p.StageId == ZrNr).OrderBy(p => p.OrderNo).FirstOrDefault();
            }
        }

        /// <summary>The price category of this performance (the effective one); setting it sets the activity's.</summary>
        public ts_DataPreise SpecialPriceCategory
        {
            get { return EffectivPriceCategory; }
            set { PreisNr = value == null ? (int?)null : value.PreisNr; }
        }

        /// <summary>Whether the seats or the price category changed since they were read or saved.</summary>
        public bool IsDirty
        {
            get { return !m_storedBudgetValues.SequenceEqual(BudgetValues()); }
        }

        /// <summary>Writes the seats and the price category of the performance.</summary>
        public bool SaveActivetyDetails(out string message)
        {
            message = string.Empty;
            if (!IsDirty)
                return true;
            try
            {
                Touch();
                Connection.Update("Auff", "AuffNr", AuffNr, new[] { "SpecialPlaces", "PreisNr", "LastModified", "UserModified" },
                                  new object[] { SpecialPlaces, PreisNr, LastModified, UserModified.UserName });
                m_storedBudgetValues = BudgetValues();
                return true;
            }
            catch (System.Data.Common.DbException exception)
            {
                message = exception.Message;
                return false;
            }
        }

        private object[] BudgetValues()
        {
            return new object[] { SpecialPlaces, PreisNr };
        }
    }
}
