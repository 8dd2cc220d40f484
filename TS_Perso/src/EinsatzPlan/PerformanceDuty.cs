/*
 * Pairs a performance record with one of its technical duties and an optional planned staffing
 * entry, and gives the pair value equality. Two instances are equal when all three members are
 * equal by Object.Equals, and the hash code is built from the same three members, so instances can
 * serve as dictionary keys or set entries.
 */
using System;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses;

namespace Jalbeno.Perso.EinsatzPlan
{
    public class PerformanceDuty
    {
        private ts_DataAuffTechAufgabe m_duty;
        private ts_DataBesetzungData m_plannedDuty;
        private ts_DataAuff m_performance;
        public PerformanceDuty(ts_DataAuff performance, ts_DataAuffTechAufgabe duty)
            : this(performance, duty, null)
        {
        }
        public PerformanceDuty(ts_DataAuff performance, ts_DataAuffTechAufgabe duty, ts_DataBesetzungData plannedDuty)
        {
            m_performance = performance;
            m_duty = duty;
            m_plannedDuty = plannedDuty;
        }

        public ts_DataAuff Performance { get { return m_performance; } }
        public ts_DataAuffTechAufgabe Duty { get { return m_duty; } }
        /// <summary>
        /// Unlike the other two members, PlannedDuty can change after construction, and it feeds
        /// both Equals and GetHashCode, so changing it on an instance held in a hash-based
        /// collection leaves that entry under a stale hash.
        /// </summary>
        public ts_DataBesetzungData PlannedDuty { get { return m_plannedDuty; } set { m_plannedDuty = value; } }

        #region Equatable
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The exact runtime type must match, so a derived instance never equals a base
            // instance.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }
            return Equals((PerformanceDuty)obj);

        }
        public bool Equals(PerformanceDuty other)
        {
            // This goes through the overloaded operator to Object.Equals, which returns false for
            // a null second argument without calling back into Equals, so no recursion occurs.
            if (other == (PerformanceDuty)null)
            {
                return false;
            }
            if (!Object.Equals(this.Duty, other.Duty))
            {
                return false;
            }
            if (!Object.Equals(this.Performance, other.Performance))
            {
                return false;
            }
            if (!Object.Equals(this.PlannedDuty, other.PlannedDuty))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Object.Equals returns true when both sides are null, false when only one is, and
        /// otherwise calls the virtual Equals.
        /// </summary>
        public static bool operator ==(PerformanceDuty a, PerformanceDuty b)
        {
            return Object.Equals(a, b);
        }

        public static bool operator !=(PerformanceDuty a, PerformanceDuty b)
        {
            return !Object.Equals(a, b);
        }
        #endregion
        public override int GetHashCode()
        {
            // Null members add 0; the shifted hashes are OR-ed, so bits overlap. For example,
            // hashes 1, 1, 1 give 0x10000 | 0x100 | 1 = 65793. Equal instances still get equal
            // hashes.
            int hash = 0;
            if (this.Duty != null)
            {
                hash = hash | (this.Duty.GetHashCode() << 16);
            }
            if (this.Performance != null)
            {
                hash = hash | (this.Performance.GetHashCode() << 8);
            }
            if (this.PlannedDuty != null)
            {
                hash = hash | this.PlannedDuty.GetHashCode();
            }
            return hash;
        }
    }
}
