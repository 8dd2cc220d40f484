/*
 * Describes a duty roster display span as a count of weeks or months, turns it into a display
 * caption, and computes the date range (Zeitraum) it covers around a given date. Create hands out
 * the three shared instances (OneWeek, FourWeeks, OneMonth) for their combinations and builds new
 * instances otherwise. Equality, hashing and ordering all use Unit and Length. CalculatePeriod
 * widens the chosen weeks or months out to week boundaries using the weekday helpers.
 */
using System;
using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.EinsatzPlan {
	public class DutyRosterViewPeriod : IEquatable<DutyRosterViewPeriod>, IComparable<DutyRosterViewPeriod> {
		#region Constructor

		private DutyRosterViewPeriod() {
			// Lazy is needed because Length and Unit are set by object initializers after this
			// constructor runs; the caption is only built on first access, once both hold their
			// values.
			m_caption = new Lazy<string>(BuildCaption);
		}

		#endregion
		#region Known Instances

		public static readonly DutyRosterViewPeriod OneWeek = new DutyRosterViewPeriod() {Length = 1, Unit = DutyRosterViewPeriodUnit.Week};
		public static readonly DutyRosterViewPeriod FourWeeks = new DutyRosterViewPeriod() {Length = 4, Unit = DutyRosterViewPeriodUnit.Week};
		public static readonly DutyRosterViewPeriod OneMonth = new DutyRosterViewPeriod() {Length = 1, Unit = DutyRosterViewPeriodUnit.Month};

		public static DutyRosterViewPeriod[] KnownPeriods {
			// A new array is built on each call, so callers changing it do not touch the shared
			// list.
			get { return new[] {OneWeek, FourWeeks, OneMonth}; }
		}

		/// <summary>
		/// Reuses the shared instance for 1 month, 1 week or 4 weeks; any other combination, such
		/// as 2 weeks, gets a new object.
		/// </summary>
		public static DutyRosterViewPeriod Create(byte length, DutyRosterViewPeriodUnit unit) {
			if (unit == DutyRosterViewPeriodUnit.Month && length == 1) {
				return OneMonth;
			}
			if (unit == DutyRosterViewPeriodUnit.Week) {
				if (length == 1) {
					return OneWeek;
				}
				if (length == 4) {
					return FourWeeks;
				}
			}
			return new DutyRosterViewPeriod() {Length = length, Unit = unit};
		}

		#endregion
		#region Properties

		public DutyRosterViewPeriodUnit Unit { get; private set; }

		public byte Length { get; private set; }

		private Lazy<string> m_caption;

		public string Caption {
			get { return m_caption.Value; }
		}

		#endregion
		#region Caption

		internal string BuildCaption() {
			if (Unit == DutyRosterViewPeriodUnit.Month) {
				return BuildMonthBasedCaption(this.Length);
			}
			return BuildWeekBasedCaption(this.Length);
		}

		#region Months

		internal string BuildMonthBasedCaption(byte length) {
			// Length picks the singular or plural resource template and is passed to it as the
			// format argument.
			var template = length == 1
				? Properties.Resources.DutyRosterViewPeriod_BuildMonthBasedCaption_SingularPhrase
				: Properties.Resources.DutyRosterViewPeriod_BuildMonthBasedCaption_PluralPhrase;
			return String.Format(template, length);
		}

		#endregion
		#region Weeks

		internal string BuildWeekBasedCaption(byte length) {
			var template = length == 1
				? Properties.Resources.DutyRosterViewPeriod_BuildWeekBasedCaption_SingularPhrase
				: Properties.Resources.DutyRosterViewPeriod_BuildWeekBasedCaption_PluralPhrase;
			return String.Format(template, length);
		}

		#endregion

		#endregion

		#region IsKnownPeriod

		public bool IsKnownPeriod {
			get {
				// Uses value equality, so an instance with the same Unit and Length as a known
				// period counts as known even if it is a separate object.
				return Equals(OneWeek) || Equals(FourWeeks) || Equals(OneMonth);
			}
		}

		#endregion
		#region IEquatable

		#region Equals

		public override bool Equals(object obj) {
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Requires the exact type, so a derived type never equals a base instance.
			if (obj.GetType() != typeof(DutyRosterViewPeriod)) return false;
			return Equals((DutyRosterViewPeriod) obj);
		}

		public override int GetHashCode() {
			unchecked {
				// Combines both fields used by Equals, so equal periods always produce equal
				// hashes.
				return (Length*397) ^ Unit.GetHashCode();
			}
		}

		public static bool operator ==(DutyRosterViewPeriod left, DutyRosterViewPeriod right) {
			return Equals(left, right);
		}

		public static bool operator !=(DutyRosterViewPeriod left, DutyRosterViewPeriod right) {
			return !Equals(left, right);
		}

		#endregion
		#region CompareTo

		public int CompareTo(DutyRosterViewPeriod other) {
			// Sorts by Unit first, then by Length; any instance sorts after null.
			if (other == null) return 1;
			if (this.Unit != other.Unit) {
				return this.Unit.CompareTo(other.Unit);
			}
			return this.Length.CompareTo(other.Length);
		}

		#endregion
		#region Equals

		public bool Equals(DutyRosterViewPeriod other) {
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return other.Length == Length && Equals(other.Unit, Unit);
		}

		#endregion

		#endregion
		#region CalculatePeriod

		/// <summary>
		/// Months widen whole calendar months to week bounds; anything else is treated as weeks.
		/// </summary>
		public Zeitraum CalculatePeriod(DateTime dateTime) {
			if (Unit == DutyRosterViewPeriodUnit.Month) {
				return CalculateMonthBasedPeriod(dateTime, this.Length);
			}
			return CalculateWeekBasedPeriod(dateTime, this.Length);
		}

		internal static Zeitraum CalculateWeekBasedPeriod(DateTime date, byte length) {
			DateTime from, to;

			// Der Wochentag des Anzeigedatums ist egal, da wird immer ganze Kalenderwochen beginnend beim
			// Montag der Anzeigewoche angezeigt.
			// Ist das Anzeigedatum aber Montag, soll die Woche AB dem folgenden Tag nommiert werden, nicht
			// ganz normal mit dem selben Tag beginnend.
			var monday = date.GetLastWeekday(DayOfWeek.Monday);
			from = monday.AddDays(-1);

			// Anschliessend noch bis gut zum Sonntag nachziehen.
			var sunday = date.GetNextWeekday(DayOfWeek.Sunday);
			// With length 4 the end is 1 + 7·3 = 22 days after the Sunday found, covering three
			// more weeks.
			to = sunday.AddDays(1).AddDays(7*(length -1));

			return new Zeitraum(from, to);
		}

		internal static Zeitraum CalculateMonthBasedPeriod(DateTime date, byte length) {
			var rangeStart = new YearMonth(date);
			// With length 3, the range spans the start month plus the next two months.
			var rangeEnd = rangeStart.AddMonths(length - 1);

			var from = rangeStart.FirstDay;
			// A month starting on Monday is still widened by one day, matching the week-based
			// start.
			if (from.DayOfWeek == DayOfWeek.Monday) {
				from = from.AddDays(-1);
			} else {
				from = from.GetLastWeekday(DayOfWeek.Monday);
			}

			var to = rangeEnd.LastDay;
			// A month ending on Sunday is likewise extended by one day, matching the week-based
			// end.
			if (to.DayOfWeek == DayOfWeek.Sunday) {
				to = to.AddDays(1);
			} else {
				to = to.GetNextWeekday(DayOfWeek.Sunday);
			}

			return new Zeitraum(from, to);
		}

		#endregion
	}
}
