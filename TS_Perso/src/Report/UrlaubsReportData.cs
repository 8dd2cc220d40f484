/*
 * Builds per-contract absence report data: absence spans, per-time-account totals and, optionally,
 * vacation entitlement figures. FetchData is the entry point. It loads roster entries for
 * contracts of the Einsatzplan module and, when the user may read them, status rows for all other
 * contracts. It then passes each contract to FetchEintraege or FetchDispoStatusEintraege, and
 * optionally to FetchUrlaubDetails. Roster entries are merged into spans of consecutive days, and
 * BerechneKontosummen asks the injected IShiftService how many days or minutes each day adds. The
 * constructor's time-account set filters both queries and decides which roster entries can start a
 * span.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Global;
using Jalbeno.Perso.Einsatzplan.Summen;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Interfaces;
using Jalbeno.Perso.Report.Extensions;
using Jalbeno.Framework.Extensions;
using Jalbeno.Core;

namespace Jalbeno.Perso.Report {
	public class UrlaubsReportData {
		/// <summary>
		/// Accounts that filter the loaded data and gate IstKandidat. The constructor fills it with
		/// every account whose formula is Feiertag, and Zeitkonten exposes the live set, so callers
		/// can add more before calling FetchData.
		/// </summary>
		readonly HashSet<ts_DataZeitkonten> m_zeitkonten;
		/// <summary>
		/// Roster entry type used for the roster query and for the vacation sums in
		/// FetchUrlaubDetails.
		/// </summary>
		readonly ts_DataDienstplanEintragArt m_arbeitsplan;
		/// <summary>
		/// Exact gap between two roster dates that still counts as consecutive in FetchEintraege.
		/// </summary>
		TimeSpan m_oneDay;
	    private readonly IShiftService m_shiftService;

		public UrlaubsReportData(IShiftService shiftService) {
		    m_shiftService = shiftService;
			m_arbeitsplan = ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanEintragArt>(ts_BasicData.DienstplanEintragArt, ts_DataDienstplanEintragArt.eArbeitsplan.arbeitsplan);

			m_oneDay = TimeSpan.FromDays(1);

			m_zeitkonten = new HashSet<ts_DataZeitkonten>();

			// Hohlen wir die realen Zeitkonten:
			var konten = ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.Zeitkonten)
				.Where (n => n.Formula == ts_DataZeitkonten.eFormula.Feiertag);

			// und fügen sie zu den erlaubten hinzu
			m_zeitkonten.AddRange(konten);
		}

		/// <summary>
		/// When true, FetchData also returns contracts that ended up with no entries.
		/// </summary>
		public bool AddEmptyEntries { get; set; }
	    /// <summary>
	    /// When true, FetchData fills Person.Urlaubsanspruch through FetchUrlaubDetails for each
	    /// contract.
	    /// </summary>
	    public bool AddUrlaubDetails { get; set; }

	    /// <summary>
	    /// Returns the same set instance used internally, so changes made through it affect later
	    /// FetchData calls and IstKandidat.
	    /// </summary>
	    public HashSet<ts_DataZeitkonten> Zeitkonten {
			get {
				return m_zeitkonten;
			}
		}

	    /// <summary>
	    /// Fills person.Urlaubsanspruch from the vacation account's totals, from the start of the
	    /// account's year period up to the report end. It returns early and leaves the default
	    /// all-zero struct in three cases: no account has the Urlaub formula, no period of the
	    /// contract's work area matches the account's year-close type and contains the report
	    /// start, or the computed start is not before the report end.
	    /// </summary>
	    private void FetchUrlaubDetails(Person person, Zeitraum zeitraum)
	    {
	        var holidayAccount = ts_DataZeitkonten_C.GetTimeAccount(ts_DataZeitkonten.eFormula.Urlaub);
	        if (holidayAccount == null)
	        {
	            return;
	        }
            // Picks the work area's year period whose year-close type matches the vacation account
            // and whose range, computed in the account's accounting mode, contains the report
            // start.
            var yearPeriod = person.Vetrag.ContractPerso.Arbeitsbereich.DienstplanArten.Periods.FirstOrDefault(n => n.YearCloseTypeId == holidayAccount.YearCloseTypeId && n.PeriodMonth.GetPeriod(holidayAccount.WoAbrechnung).ContainsDate(zeitraum.Start, false));
	        if (yearPeriod == null)
	        {
	            return;
	        }
            var fromDate = yearPeriod.VonYearMonth.GetFirstDate(holidayAccount.WoAbrechnung);
            // A contract that begins inside the year period is summed only from its own start. For
            // example, a year period opening in month 1 with a contract beginning in month 3 is
            // summed from the contract start.
            if (person.Vetrag.VonOrBase > fromDate)
            {
                fromDate = person.Vetrag.VonOrBase.Date;
            }
            if (fromDate < zeitraum.End.Date)
            {
                var period = new Zeitraum(fromDate, zeitraum.End);
                var contract = new ts_DataList<ts_DataPersContract>(person.Vetrag);
                var summenMatrix = new SummenMatrix(contract, eSum.UrlaubStunden);
                // SuUrl loads the vacation hours of this single contract into the matrix, and the
                // contract's sum is then read back from it.
                var su = new SuUrl(yearPeriod.PeriodMonth, period, m_arbeitsplan, false);
                su.LoadData(summenMatrix, new[] { person.Vetrag }, eSum.UrlaubStunden);
                var sum = summenMatrix.GetSumOrNew(person.Vetrag, eSum.UrlaubStunden);
                person.Urlaubsanspruch = new Urlaubsanspruch
                {
                    Jahressoll = sum.TimeAccountSum.Annual,
                    Genommen = sum.ValueFromDispo,
                    Korrektur = sum.TimeAccountSum.Correction,
                    Vorjahr = sum.TimeAccountSum.Forward,
                    Rest = sum.Sum
                };
	        }
	    }

        /// <summary>
        /// Each status row with the contract's personnel number whose type has a time account
        /// becomes one entry, in start order. Its day count becomes Anzahl1 and is added to the
        /// person's total for that account. Rows are matched by PersNr, not by contract number.
        /// </summary>
        private void FetchDispoStatusEintraege(Person person, ts_DataPersStatus_C status)
        {
            var rows = status.Where(n => n.PersNr == person.Vetrag.PersNr && n.StatusTyp.TimeAccount != null)
                .OrderBy(n => n.Start);
            foreach (var row in rows)
            {
                var anzahl = row.Days;
                person.Eintraege.Add(new Eintrag
                {
                    Aztyp1 = row.StatusTyp,
                    Von = row.VonDatum,
                    Bis = row.BisDatum,
                    Anzahl1 = anzahl
                });
                person.Summen.AddAnzahl(row.StatusTyp.TimeAccount, anzahl);
            }
        }

	    /// <summary>
	    /// Merges this contract's roster entries, in date order, into spans. A span starts at a
	    /// candidate entry and grows while the next entry lies exactly one day after the last one
	    /// and GleicherDienst matches the span's first entry. A bridge day in between advances the
	    /// date without ending the span or moving Bis, and any other entry ends it. With
	    /// useBrokenCountAlgorithm false, every day with an absence type is added through
	    /// BerechneKontosummen. With it true, only days with a vacation type are added that way,
	    /// and spans of other types get calendar days Bis - Von + 1 when they close.
	    /// </summary>
	    private void FetchEintraege(Person person, ts_DataDienstplanEintrag_C dpeDAL, bool useBrokenCountAlgorithm)
	    {
            var dpes = from n in dpeDAL
                       where n.VertragsNr == person.Vetrag.VertragsNr
                       orderby n.Datum
                       select n;

            if (dpes.Any())
            {
                ts_DataDienstplanEintrag prove = null;
                // Only read once aktuellesEntry is set; by then it holds the span's last counted
                // date.
                var previous = DateTime.Now;
                Eintrag aktuellesEntry = null;
                foreach (var dpe in dpes)
                {
                    if (dpe == null)
                    {
                        continue;
                    }
                    if (aktuellesEntry != null)
                    {
                        // Adjacent dates differ by exactly one day, e.g. day 4 minus day 3.
                        var differenz = dpe.Datum.Date.Subtract(previous);
                        if (differenz == m_oneDay)
                        {
                            if (dpe.GleicherDienst(prove))
                            {
                                // dann zählen wir Azt1 und Azt2
                                if (useBrokenCountAlgorithm)
                                {
                                    if (dpe.Azt1 != null && dpe.Azt1.TimeAccount.Formula == ts_DataZeitkonten.eFormula.Urlaub
                                            || dpe.Azt2 != null && dpe.Azt2.TimeAccount.Formula == ts_DataZeitkonten.eFormula.Urlaub)
                                    {
                                        BerechneKontosummen(aktuellesEntry, person.Summen, dpe);
                                    }
                                }
                                else if (dpe.Azt1 != null || dpe.Azt2 != null)
                                {
                                    BerechneKontosummen(aktuellesEntry, person.Summen, dpe);
                                }
                                aktuellesEntry.Bis = dpe.Datum.Date;
                                previous = aktuellesEntry.Bis;
                                continue;
                            }
                            // Example: sick on day 1, holiday on day 2 and sick on day 3 form one
                            // span from day 1 to day 3, because previous moves to day 2 and day 3
                            // then still counts as consecutive.
                            if (this.IstBrueckentag(dpe))
                            {
                                previous = dpe.Datum.Date;
                                continue;
                            }
                        }
                    }

                    if (IstKandidat(dpe))
                    {
                        // Abwesenheitseinträge, die das Datum nach hinten verlängern, sollen nie kombiniert werden!!!
                        // Grund: Startdatum in der Abrechnung gilt dann für alle. Besser händische Auswertung mit den 2 Abwesenheiten.
                        if (useBrokenCountAlgorithm
                            && aktuellesEntry != null
                            && aktuellesEntry.Aztyp1 != null
                            && aktuellesEntry.Aztyp1.TimeAccount.Formula != ts_DataZeitkonten.eFormula.Urlaub)
                        {
                            // Counts calendar days including bridge days inside the span, e.g. Von
                            // day 1 and Bis day 3 give 3.
                            var days = (aktuellesEntry.Bis - aktuellesEntry.Von).TotalDays + 1;
                            aktuellesEntry.Anzahl1 = days;
                            person.Summen.AddAnzahl(aktuellesEntry.Aztyp1.TimeAccount, days);
                        }

                        // prove keeps the span's first entry; later days are compared with it, not
                        // with their direct predecessor.
                        prove = dpe;
                        aktuellesEntry = new Eintrag
                        {
                            Von = prove.Datum,
                            Bis = prove.Datum,
                            Aztyp1 = prove.Azt1,
                            Aztyp2 = prove.Azt2,
                            Anzahl1 = 0d,
                            Anzahl2 = 0d
                        };
                        person.Eintraege.Add(aktuellesEntry);
                        previous = dpe.Datum.Date;
                        if (useBrokenCountAlgorithm)
                        {
                            if (aktuellesEntry.Aztyp1 != null && aktuellesEntry.Aztyp1.TimeAccount.Formula == ts_DataZeitkonten.eFormula.Urlaub
                                || aktuellesEntry.Aztyp2 != null
                                && aktuellesEntry.Aztyp2.TimeAccount.Formula == ts_DataZeitkonten.eFormula.Urlaub)
                            {
                                BerechneKontosummen(aktuellesEntry, person.Summen, prove);
                            }
                        }
                        else if (aktuellesEntry.Aztyp1 != null || aktuellesEntry.Aztyp2 != null)
                        {
                            BerechneKontosummen(aktuellesEntry, person.Summen, prove);
                        }
                    }
                    else
                    {
                        if (useBrokenCountAlgorithm && aktuellesEntry != null && aktuellesEntry.Aztyp1 != null && aktuellesEntry.Aztyp1.TimeAccount.Formula != ts_DataZeitkonten.eFormula.Urlaub)
                        {
                            var days = (aktuellesEntry.Bis - aktuellesEntry.Von).TotalDays + 1;
                            aktuellesEntry.Anzahl1 = days;
                            person.Summen.AddAnzahl(aktuellesEntry.Aztyp1.TimeAccount, days);
                        }
                        // Clearing both ensures the next candidate starts a fresh span instead of
                        // extending this one.
                        aktuellesEntry = null;
                        prove = null;
                    }
                }

                // Der letzte Eintrag muss auch mit einem Normlaufzeit durchgerechnet werden.
                if (useBrokenCountAlgorithm && aktuellesEntry != null && aktuellesEntry.Aztyp1 != null && aktuellesEntry.Aztyp1.TimeAccount.Formula != ts_DataZeitkonten.eFormula.Urlaub)
                {
                    var days = (aktuellesEntry.Bis - aktuellesEntry.Von).TotalDays + 1;
                    aktuellesEntry.Anzahl1 = days;
                    person.Summen.AddAnzahl(aktuellesEntry.Aztyp1.TimeAccount, days);
                }
            }
	    }

		/// <summary>
		/// True for a day with no working time, a single absence type and a Feiertag account. Such
		/// days bridge a span in FetchEintraege. Null gives false.
		/// </summary>
		bool IstBrueckentag(ts_DataDienstplanEintrag dpe) {
			if (dpe == null) {
				return false;
			}

			return !dpe.HasArbeitszeit() && dpe.HasSingleAzTyp() && dpe.ContainsZeitkonto(ts_DataZeitkonten.eFormula.Feiertag, true);
		}

		/// <summary>
		/// A roster entry starts a span when either type maps to an account in m_zeitkonten whose
		/// formula is not Feiertag. The constructor adds only Feiertag accounts, so this yields
		/// true only for accounts added through Zeitkonten.
		/// </summary>
		bool IstKandidat(ts_DataDienstplanEintrag dpe) {

			if (dpe == null) {
				return false;
			}

			if (dpe.Azt1 != null && dpe.Azt1.TimeAccount != null && dpe.Azt1.TimeAccount.Formula != ts_DataZeitkonten.eFormula.Feiertag
				&& m_zeitkonten.Contains(dpe.Azt1.TimeAccount)) {
				return true;
			}
			if (dpe.Azt2 != null && dpe.Azt2.TimeAccount != null && dpe.Azt2.TimeAccount.Formula != ts_DataZeitkonten.eFormula.Feiertag
				&& m_zeitkonten.Contains(dpe.Azt2.TimeAccount)) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns one Person per contract in input order, skipping contracts without entries
		/// unless AddEmptyEntries is set. Null or empty input gives an empty list. Each query runs
		/// once for the whole list, and the per-person methods filter the results by contract.
		/// </summary>
		public IList<Person> FetchData(IList<ts_DataPersContract> vertraege, Zeitraum zeitraum, bool useBrokenCountAlgorithm) {
			if (vertraege == null || vertraege.Count == 0) {
				return new List<Person>(0);
			}

			IList<Person> retVal = new List<Person>();

			var filter = new DienstplanFilter(zeitraum) {
				DienstplanEintragArt = m_arbeitsplan,
                Contracts = from n in vertraege where n.ContractType.Module == ts_Module.Einsatzplan select n,
				TimeAccounts = m_zeitkonten
			};

            // Roster entries for the report period, limited to Einsatzplan contracts, the work
            // plan entry type and the set's accounts.
            var dispo = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, filter);

            ts_DataPersStatus_C statusDAL = null;

		    // Status rows are loaded only with at least read permission. Without it,
		    // non-Einsatzplan contracts get no entries and can appear only through
		    // AddEmptyEntries.
		    if (ts_DataPersStatus_C.GetPermission() >= SQLRight.Read)
		    {
		        var statusfilter = new PersStatusFilter()
		        {
                    Contracts = from n in vertraege where n.ContractType.Module != ts_Module.Einsatzplan select n,
		            TimeAccounts = m_zeitkonten,
		            Period = zeitraum
		        };
		        statusDAL = new ts_DataPersStatus_C(ts_evt.aktConnection, statusfilter);
		    }
            foreach (var vetrag in vertraege)
            {
                var person = new Person
                {
                    Vetrag = vetrag,
                    Summen = new Dictionary<ts_DataZeitkonten, Double>(m_zeitkonten.Count)
                };
                
                if (this.AddUrlaubDetails)
                {
                    FetchUrlaubDetails(person, zeitraum);
                }
                if (vetrag.ContractType.Module == ts_Module.Einsatzplan)
                {
                    FetchEintraege(person, dispo, useBrokenCountAlgorithm);
                }
                else if (statusDAL != null)
                {
                    FetchDispoStatusEintraege(person, statusDAL);
                }

                if (person.HasEintraege || this.AddEmptyEntries)
                {
                    retVal.Add(person);
                }
            }

			return retVal;
		}

		/// <summary>
		/// Adds a roster entry's days or minutes to the span and to the person's totals, for each
		/// absence type. GetCalculatableDaysOrMinutes already sums both shifts for the given
		/// account, so the Azt2 call is skipped when both types share an account; asking again
		/// would count them twice.
		/// </summary>
		private void BerechneKontosummen(Eintrag eintrag, IDictionary<ts_DataZeitkonten, Double> summen, ts_DataDienstplanEintrag dpe) {
		    if (dpe == null)
		    {
		        return;
		    }
            if (dpe.Azt1 != null && dpe.Azt1.TimeAccount != null) {
                // false: days are not scaled by the contract's working percentage.
                double tageBzwMinuten = m_shiftService.GetCalculatableDaysOrMinutes(dpe, dpe.Azt1.TimeAccount, false);
                eintrag.AddAnzahl(dpe.Azt1, tageBzwMinuten);
                summen.AddAnzahl(dpe.Azt1.TimeAccount, tageBzwMinuten);
            }

            if (dpe.Azt2 != null && dpe.Azt2.TimeAccount != null) {
		        if (dpe.Azt1 == null || dpe.Azt2.TimeAccount != dpe.Azt1.TimeAccount) {
                    double tageBzwMinuten = m_shiftService.GetCalculatableDaysOrMinutes(dpe, dpe.Azt2.TimeAccount, false);
                    eintrag.AddAnzahl(dpe.Azt2, tageBzwMinuten);
                    summen.AddAnzahl(dpe.Azt2.TimeAccount, tageBzwMinuten);
                }
            }
        }

        /// <summary>
        /// Report row for one contract: its spans, per-account totals and optional vacation
        /// entitlement.
        /// </summary>
        public class Person {
            public Person()
            {
                Eintraege = new List<Eintrag>();
            }

			public ts_DataPersContract Vetrag { get; set; }

			public IList<Eintrag> Eintraege { get; set; }

			public Urlaubsanspruch Urlaubsanspruch { get; set; }

			public bool HasEintraege { get { return Eintraege != null && Eintraege.Count > 0; } }

			// Alle enthaltenen Abwesenheiten für die summierte Zeitkonten.
            // Zur besseren Anzeige in der Abrechnung nur Zeitkonten, die nicht in den Einträgen als AZT zugeordnet sind. 
            // Anderenfalls werden diese doppelt gezeigt.
            // Zum Beispiel einfacher Tageseintrag 'EU1' die dem Konto 'Ukrlaub' zugeordnet sind.
			public IDictionary<ts_DataZeitkonten, Double> Summen { get; set; }

		}
		/// <summary>
		/// Vacation entitlement figures copied from the vacation sum: prior-year carry-over, annual
		/// target, correction, amount taken and remainder.
		/// </summary>
		public struct Urlaubsanspruch {

			public double Vorjahr { get; set; }
			public double Jahressoll { get; set; }
			public double Korrektur { get; set; }
			public double Genommen { get; set; }
			public double Rest { get; set; }
		}

		/// <summary>
		/// One absence span with up to two absence types, each with its own count. Counts come from
		/// the shift service (days or minutes by account unit), from calendar days of a closed
		/// span, or from a status row's day count.
		/// </summary>
		public class Eintrag {
			public DateTime Von { get; set; }
			public DateTime Bis { get; set; }
			public Double Anzahl1 { get; set; }
			public Double Anzahl2 { get; set; }
			public IAbsentStatus Aztyp1 { get; set; }
			public IAbsentStatus Aztyp2 { get; set; }

			/// <summary>
			/// Adds to the slot whose type equals azTyp, checking Aztyp1 first. A null type, a zero
			/// amount or a type matching neither slot changes nothing.
			/// </summary>
			public void AddAnzahl(IAbsentStatus azTyp, Double betrag) {
                if (azTyp == null || betrag == 0)
                {
                    return;
                }
				if (azTyp == Aztyp1) {
					Anzahl1 += betrag;
				} else if (azTyp == Aztyp2) {
					Anzahl2 += betrag;
				}
			}

			/// <summary>
			/// Sums the counts of both slots whose type maps to konto, so two types on the same
			/// account add up; a null konto gives 0.
			/// </summary>
			public double GetAnzahl(ts_DataZeitkonten konto) {

				double retVal = 0;

				if (konto != null) {
					if (Aztyp1 != null && Aztyp1.TimeAccount == konto) {
						retVal += Anzahl1;
					}
					if (Aztyp2 != null && Aztyp2.TimeAccount == konto) {
						retVal += Anzahl2;
					}
				}

				return retVal;
			}
		}
	}
}
