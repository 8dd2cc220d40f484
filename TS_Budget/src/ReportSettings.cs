/*
 * Holds the capacity and pricing parameters for budget reports, reading them from the "budget"
 * settings section and writing them back to it. Loading sorts each setting by key: "wd" keys fill
 * a weekday-to-value map, "month" keys fill a month-to-value map, and every other key goes into a
 * string map, with the known keys also parsed into typed properties. Saving writes the typed
 * properties, all seven weekdays and all twelve months back in invariant culture, so the next load
 * parses them again. The season-taking constructors also load productions, price groups and
 * performance activity types. The capacity offset getters build their lookup maps from these on
 * first call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Budget
{
    public class ReportSettings
    {
        /// <summary>
        /// Section name used both to read the settings collection and to tag settings created on
        /// save, so load and save stay on the same section.
        /// </summary>
        private const string SettingsSection = "budget";

        /// <summary>
        /// Weekday capacity values keyed by (int)DayOfWeek, so Sunday is 0 and Saturday is 6;
        /// filled from "wdNN" keys.
        /// </summary>
        private Dictionary<int, double> m_days = new Dictionary<int, double>();

        /// <summary>
        /// Month capacity values keyed 1 to 12, filled from "monthNN" keys.
        /// </summary>
        private Dictionary<int, double> m_month = new Dictionary<int, double>();

        /// <summary>
        /// Raw text of every setting whose key starts with neither "wd" nor "month", including keys
        /// also parsed into typed properties; SaveAllBudgetSettings does not write this map back.
        /// </summary>
        private Dictionary<string, string> m_otherSettings = new Dictionary<string, string>();

        /// <summary>
        /// Starts at the base period start, which is also the value used when a stored MatineeTill
        /// cannot be parsed.
        /// </summary>
        private DateTime m_matineeTill = ts_DateTime.BaseDatePeriod.Start;

        /// <summary>
        /// Setting collection from the last load; SaveSetting finds and creates entries in it, so
        /// it must be loaded before saving.
        /// </summary>
        private ts_DataSetting_C m_settings;

        private ts_DataStueckeSpielzeit_C m_stueckeSpielzeit_C;

        private ts_DataPreise_C m_preise_C;

        private IList<ts_DataAuffTyp> m_auffTypList;

        /// <summary>
        /// Lookup for GetProductionCapacityOffset keyed by (production id, season id); null until
        /// that method's first call.
        /// </summary>
        private Dictionary<Tuple<int, int>, double> m_ProductionCapacityOffset;

        private Dictionary<int, double> m_PriceGroupCapacityOffset;

        private Dictionary<int, double> m_ActivityTypeCapacityOffset;

        /// <summary>
        /// Loads only the basic settings, leaving productions, price groups and activity types
        /// null. The capacity offset getters therefore need a season-taking constructor or overload
        /// first.
        /// </summary>
        public ReportSettings()
        {
            LoadAllBudgetSettings();
        }

        public ReportSettings(ts_DataSpielzeit season)
        {
            LoadAllBudgetSettings(season);
        }

        public ReportSettings(IEnumerable<ts_DataSpielzeit> seasons)
        {
            LoadAllBudgetSettings(seasons);
        }

        /// <summary>
        /// Einstellungen für Tageskapazität
        /// </summary>
        public Dictionary<int, double> Days
        {
            get
            {
                return this.m_days;
            }
            set
            {
                this.m_days = value;
            }
        }

        /// <summary>
        /// Returns 0 when the weekday has no stored value, because TryGetValue leaves the out value
        /// at default(double).
        /// </summary>
        public double GetDayValue(DayOfWeek day)
        {
            double value = 0;
            this.m_days.TryGetValue((int)day, out value);
            return value;
        }

        public void SetDayValue(DayOfWeek day, double value)
        {
            this.m_days.AddOrSet((int)day, value);
        }

        /// <summary>
        /// Each weekday property reads and writes the shared m_days entry, so setting Monday
        /// changes Days[1] as well.
        /// </summary>
        public double Monday
        {
            get
            {
                return this.GetDayValue(DayOfWeek.Monday);
            }
            set
            {
                this.SetDayValue(DayOfWeek.Monday, value);
            }
        }
        public double Tuesday
        {
            get
            {
                return this.GetDayValue(DayOfWeek.Tuesday);
            }
            set
            {
                this.SetDayValue(DayOfWeek.Tuesday, value);
            }
        }
        public double Wednesday
        {
            get
            {
                return this.GetDayValue(DayOfWeek.Wednesday);
            }
            set
            {
                this.SetDayValue(DayOfWeek.Wednesday, value);
            }
        }
        public double Thursday
        {
            get
            {
                return this.GetDayValue(DayOfWeek.Thursday);
            }
            set
            {
                this.SetDayValue(DayOfWeek.Thursday, value);
            }
        }
        public double Friday
        {
            get
            {
                return this.GetDayValue(DayOfWeek.Friday);
            }
            set
            {
                this.SetDayValue(DayOfWeek.Friday, value);
            }
        }
        public double Saturday
        {
            get
            {
                return this.GetDayValue(DayOfWeek.Saturday);
            }
            set
            {
                this.SetDayValue(DayOfWeek.Saturday, value);
            }
        }
        public double Sunday
        {
            get
            {
                return this.GetDayValue(DayOfWeek.Sunday);
            }
            set
            {
                this.SetDayValue(DayOfWeek.Sunday, value);
            }
        }

        /// <summary>
        /// Einstellungen für Monatskapazität
        /// </summary>
        public Dictionary<int, double> Month
        {
            get
            {
                return this.m_month;
            }
            set
            {
                this.m_month = value;
            }
        }

        /// <summary>
        /// Returns 0 for months with no stored value; month numbers are 1-based, January being 1.
        /// </summary>
        public double GetMonthValue(int month)
        {
            double value = 0;
            this.m_month.TryGetValue(month, out value);
            return value;
        }

        public void SetMonthValue(int month, double value)
        {
            this.m_month.AddOrSet(month, value);
        }

        public double January
        {
            get
            {
                return this.GetMonthValue(1);
            }
            set
            {
                this.SetMonthValue(1, value);
            }
        }
        public double February
        {
            get
            {
                return this.GetMonthValue(2);
            }
            set
            {
                this.SetMonthValue(2, value);
            }
        }
        public double March
        {
            get
            {
                return this.GetMonthValue(3);
            }
            set
            {
                this.SetMonthValue(3, value);
            }
        }
        public double April
        {
            get
            {
                return this.GetMonthValue(4);
            }
            set
            {
                this.SetMonthValue(4, value);
            }
        }
        public double May
        {
            get
            {
                return this.GetMonthValue(5);
            }
            set
            {
                this.SetMonthValue(5, value);
            }
        }
        public double June
        {
            get
            {
                return this.GetMonthValue(6);
            }
            set
            {
                this.SetMonthValue(6, value);
            }
        }
        public double July
        {
            get
            {
                return this.GetMonthValue(7);
            }
            set
            {
                this.SetMonthValue(7, value);
            }
        }
        public double August
        {
            get
            {
                return this.GetMonthValue(8);
            }
            set
            {
                this.SetMonthValue(8, value);
            }
        }
        public double September
        {
            get
            {
                return this.GetMonthValue(9);
            }
            set
            {
                this.SetMonthValue(9, value);
            }
        }
        public double October
        {
            get
            {
                return this.GetMonthValue(10);
            }
            set
            {
                this.SetMonthValue(10, value);
            }
        }
        public double November
        {
            get
            {
                return this.GetMonthValue(11);
            }
            set
            {
                this.SetMonthValue(11, value);
            }
        }
        public double December
        {
            get
            {
                return this.GetMonthValue(12);
            }
            set
            {
                this.SetMonthValue(12, value);
            }
        }

        public Dictionary<string, string> OtherSettings
        {
            get
            {
                return this.m_otherSettings;
            }
            set
            {
                this.m_otherSettings = value;
            }
        }

        public double AveragePriceForNoEntry { get; set; }

        public double AverageOldSeasons { get; set; }

        public double CapacityOffsetMatinee { get; set; }

        public double CapacityOffsetPriceGroup { get; set; }

        public double CapacityOffsetSubPerfomance { get; set; }

        public double GuestplayIncome { get; set; }

        public DateTime MatineeTill
        {
            get
            {
                return this.m_matineeTill;
            }
            set
            {
                // The value is rebased onto ts_DateTime.BaseDatePeriod.Start through AddTime, so
                // whatever date the caller passes is not what gets stored.
                this.m_matineeTill = ts_DateTime.BaseDatePeriod.Start.AddTime(value);
            }
        }

        /// <summary>
        /// Läd alle Grundeinstellungen für Theaterbudget
        /// </summary>
        public void LoadAllBudgetSettings()
        {
            this.m_settings = new ts_DataSetting_C(SettingsSection);

            // Settings are applied in collection order; if two entries map to the same key, the
            // later one wins because each branch overwrites existing entries.
            foreach (ts_DataSetting budgetSetting in this.m_settings)
            {
                // The weekday number follows the prefix: "wd01" gives 1 (DayOfWeek.Monday) and
                // "wd00" gives 0 (Sunday), matching the keys SaveAllBudgetSettings writes.
                if (budgetSetting.Key.StartsWith("wd"))
                {
                    int v_key = -1;
                    double v_value = 0;
                    // Entries whose suffix or value does not parse are skipped silently. Values
                    // are read in invariant culture with thousands separators allowed, so
                    // "1,250.5" becomes 1250.5.
                    if (int.TryParse(budgetSetting.Key.Replace("wd", ""), out v_key) && double.TryParse(budgetSetting.Wert, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out v_value))
                    {
                        if (!this.m_days.ContainsKey(v_key))
                        {
                            this.m_days.Add(v_key, v_value);
                        }
                        else
                        {
                            this.m_days[v_key] = v_value;
                        }
                    }
                }
                else if (budgetSetting.Key.StartsWith("month"))
                {
                    int v_key = -1;
                    double v_value = 0;
                    // Same scheme as the weekdays: "month03" gives 3 (March), and unparsable
                    // entries are skipped.
                    if (int.TryParse(budgetSetting.Key.Replace("month", ""), out v_key) && double.TryParse(budgetSetting.Wert, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out v_value))
                    {
                        if (!this.m_month.ContainsKey(v_key))
                        {
                            this.m_month.Add(v_key, v_value);
                        }
                        else
                        {
                            this.m_month[v_key] = v_value;
                        }
                    }
                }
                else
                {
                    // Unlike the weekday and month values, these known keys go through
                    // ConvertSettingToDouble, which throws on text such as "abc" and stops the
                    // whole load partway through. Keys not listed here are only kept as text.
                    switch (budgetSetting.Key)
                    {
                        case "AveragePriceForNoEntry":
                            this.AveragePriceForNoEntry = this.ConvertSettingToDouble(budgetSetting.Wert);
                            break;
                        case "AverageOldSeasons":
                            this.AverageOldSeasons = this.ConvertSettingToDouble(budgetSetting.Wert);
                            break;
                        case "CapacityOffsetMatinee":
                            this.CapacityOffsetMatinee = this.ConvertSettingToDouble(budgetSetting.Wert);
                            break;
                        case "CapacityOffsetPriceGroup":
                            this.CapacityOffsetPriceGroup = this.ConvertSettingToDouble(budgetSetting.Wert);
                            break;
                        case "CapacityOffsetSubPerfomance":
                            this.CapacityOffsetSubPerfomance = this.ConvertSettingToDouble(budgetSetting.Wert);
                            break;
                        case "GuestplayIncome":
                            this.GuestplayIncome = this.ConvertSettingToDouble(budgetSetting.Wert);
                            break;
                        case "MatineeTill":
                            this.MatineeTill = this.ConvertSettingToDateTime(budgetSetting.Wert);
                            break;
                    }

                    // Known keys are stored here too, so OtherSettings holds every non-weekday,
                    // non-month setting as raw text.
                    if (!this.m_otherSettings.ContainsKey(budgetSetting.Key))
                    {
                        this.m_otherSettings.Add(budgetSetting.Key, budgetSetting.Wert);
                    }
                    else
                    {
                        this.m_otherSettings[budgetSetting.Key] = budgetSetting.Wert;
                    }
                }
            }
        }

        /// <summary>
        /// Läd alle Grundeinstellungen für Theaterbudget
        /// </summary>
        public void LoadAllBudgetSettings(ts_DataSpielzeit season)
        {
            // Basic settings are read first, then the season data is loaded into the fields the
            // capacity offset getters draw on.
            this.LoadAllBudgetSettings();
            // The returned collection is not kept; the lasting effect of this call is the employee
            // data LoadActors adds to ts_evt.DataCache.
            this.LoadActors();
            this.m_stueckeSpielzeit_C = this.LoadProductions(season);
            this.m_preise_C = this.LoadPriceGroups();
            this.m_auffTypList = this.LoadActivityType();
        }

        /// <summary>
        /// Läd alle Grundeinstellungen für Theaterbudget
        /// </summary>
        public void LoadAllBudgetSettings(IEnumerable<ts_DataSpielzeit> seasons)
        {
            // Same sequence as the single-season overload, except that productions come from all
            // the given seasons.
            this.LoadAllBudgetSettings();
            this.LoadActors();
            this.m_stueckeSpielzeit_C = this.LoadProductions(seasons);
            this.m_preise_C = this.LoadPriceGroups();
            this.m_auffTypList = this.LoadActivityType();
        }

        /// <summary>
        /// Converts in invariant culture, matching how SaveSetting writes values: "12.5" gives
        /// 12.5, while non-numeric text makes Convert.ChangeType throw.
        /// </summary>
        private double ConvertSettingToDouble(string value)
        {
            double returnValue = 0;
            object convertedValue = Convert.ChangeType(value, typeof(double), CultureInfo.InvariantCulture);
            if (convertedValue == null)
            {
                throw new InvalidCastException("value ist null!");
            }
            else
            {
                returnValue = (double)(convertedValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Falls back to the base period start when the text is not a date. Any exception from
        /// Convert.ToDateTime is swallowed, so this conversion never interrupts loading.
        /// </summary>
        private DateTime ConvertSettingToDateTime(string value)
        {
            DateTime returnValue = ts_DateTime.BaseDatePeriod.Start;

            try
            {
                returnValue = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            }
            catch
            {
            }


            return returnValue;
        }

        /// <summary>
        /// Writes each typed property and every weekday and month value as a separate setting.
        /// Values never set are saved as 0, because the getters return 0 for missing keys. A failed
        /// save throws from SaveSetting and leaves the remaining keys unwritten.
        /// </summary>
        public void SaveAllBudgetSettings()
        {
            // Without a loaded settings collection there is nothing to look up or create settings
            // in.
            if (this.m_settings == null)
            {
                return;
            }

            this.SaveSetting("AveragePriceForNoEntry", this.AveragePriceForNoEntry);
            this.SaveSetting("AverageOldSeasons", this.AverageOldSeasons);
            this.SaveSetting("CapacityOffsetMatinee", this.CapacityOffsetMatinee);
            this.SaveSetting("CapacityOffsetPriceGroup", this.CapacityOffsetPriceGroup);
            this.SaveSetting("CapacityOffsetSubPerfomance", this.CapacityOffsetSubPerfomance);
            this.SaveSetting("GuestplayIncome", this.GuestplayIncome);
            this.SaveSetting("MatineeTill", this.MatineeTill);

            // Weekday keys use the DayOfWeek number, so Sunday is written as "wd00" and read back
            // into key 0.
            this.SaveSetting("wd01", this.Monday);
            this.SaveSetting("wd02", this.Tuesday);
            this.SaveSetting("wd03", this.Wednesday);
            this.SaveSetting("wd04", this.Thursday);
            this.SaveSetting("wd05", this.Friday);
            this.SaveSetting("wd06", this.Saturday);
            this.SaveSetting("wd00", this.Sunday);

            // Month keys are zero-padded to two digits; int.TryParse on load drops the padding, so
            // "month09" becomes 9.
            this.SaveSetting("month01", this.January);
            this.SaveSetting("month02", this.February);
            this.SaveSetting("month03", this.March);
            this.SaveSetting("month04", this.April);
            this.SaveSetting("month05", this.May);
            this.SaveSetting("month06", this.June);
            this.SaveSetting("month07", this.July);
            this.SaveSetting("month08", this.August);
            this.SaveSetting("month09", this.September);
            this.SaveSetting("month10", this.October);
            this.SaveSetting("month11", this.November);
            this.SaveSetting("month12", this.December);

            var matineeTillSetting = this.m_settings.FirstOrDefault(setting => setting.Key == "MatineeTill");
        }

        /// <summary>
        /// Updates the setting with this key in the loaded collection, or creates one through
        /// GetNew in the budget section, then saves it at once.
        /// </summary>
        private void SaveSetting(string key, object value)
        {
            ts_DataSetting v_newSetting = this.m_settings.FirstOrDefault(setting => setting.Key == key);
            if (v_newSetting == null)
            {
                v_newSetting = this.m_settings.GetNew();
                v_newSetting.Key = key;
                v_newSetting.Section = SettingsSection;
            }

            // Invariant culture keeps numbers and dates readable by the invariant-culture parsing
            // in LoadAllBudgetSettings; for example, 0.5 is written as "0.5" whatever the user's
            // locale.
            v_newSetting.Wert = Convert.ToString(value, CultureInfo.InvariantCulture);
            string v_errorMsg;

            // A failed save is raised as an exception carrying the error message instead of being
            // skipped.
            if (!v_newSetting.Save(out v_errorMsg))
            {
                throw new Exception(v_errorMsg);
            }
        }

        /// <summary>
        /// Gibt alle Personen mit Gagenkarte wieder
        /// </summary>
        public ts_DataPersonal_C LoadActors()
        {
            // Restricted to persons, not companies, in the ts_Module.WidMitarbeiter module.
            PersonFilter v_personFilter = new PersonFilter();
            v_personFilter.CompanyOrPerson = PersonFilter.CompanyPerson.Person;
            v_personFilter.Modul = ts_Module.WidMitarbeiter;
            var actors = new ts_DataPersonal_C(ts_evt.aktConnection, v_personFilter);
            var actorsEmployees = new ts_DataPersEmployee_C(ts_evt.aktConnection, false);
            // Adds the employee records to ts_evt.DataCache; this side effect outlasts the
            // returned collection.
            ts_evt.DataCache.AddRangeDataClass(actorsEmployees);

            return actors;
        }

        /// <summary>
        /// Gibt die Stücke einer Spielzeit wieder.
        /// </summary>
        public ts_DataStueckeSpielzeit_C LoadProductions(ts_DataSpielzeit season)
        {
            return new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, season);
        }

        /// <summary>
        /// Gibt die Stücke einer Spielzeit wieder.
        /// </summary>
        public ts_DataStueckeSpielzeit_C LoadProductions(IEnumerable<ts_DataSpielzeit> season)
        {
            return new ts_DataStueckeSpielzeit_C(ts_evt.aktConnection, season);
        }

        /// <summary>
        /// Gibt alle Abo-Preisgruppen für bestimmte Spielzeit wieder.
        /// </summary>
        public IList<ts_DataAboSpz> LoadSubPrices(ts_DataSpielzeit season)
        {
            // Takes the season's subscription entries sorted by their Bez text and drops the
            // dictionary keys.
            return
            (from n in season.SubscriptionIdDictionary orderby n.Value.Bez select n.Value).ToList();
        }

        /// <summary>
        /// Gibt der Spielplan der Spielzeit wieder.
        /// </summary>
        public IList<ts_DataKalender> LoadCalendar(ts_DataSpielzeit season)
        {
            return season.Calendar;
        }

        public ts_DataPreise_C LoadPriceGroups()
        {
            return ts_evt.BasicCache.GetData_C<ts_DataPreise_C>(ts_BasicData.Prices);
        }

        public IList<ts_DataAuffTyp> LoadActivityType()
        {
            ts_DataAuffTyp_C list = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivitiesType);
            // Keeps only activity types whose PerfReh is Performance, so
            // GetActivityTypeCapacityOffset returns 0 for any other type.
            return list.Where(at => at.PerfReh == Perf_Reh.Performance).ToList();
        }

        /// <summary>
        /// Builds the lookup on first call from the productions loaded by the season overloads.
        /// Nothing resets the map, so loading other seasons later does not change what it returns.
        /// </summary>
        public double GetProductionCapacityOffset(int productionId, int seasonId)
        {
            if (this.m_ProductionCapacityOffset == null)
            {
                this.m_ProductionCapacityOffset = new Dictionary<Tuple<int, int>, double>(100);

                foreach (ts_DataStueckeSpielzeit v_tmpClass in this.m_stueckeSpielzeit_C)
                {
                    // Only nonzero offsets are stored and a missing key returns 0.0, which keeps
                    // the map small without changing results. Two productions with the same
                    // production and season id would make Add throw.
                    if (v_tmpClass.CapacityOffset != 0)
                    {
                        this.m_ProductionCapacityOffset.Add(
                            Tuple.Create(v_tmpClass.ProductionId, v_tmpClass.SeasonId),
                            (double)v_tmpClass.CapacityOffset);
                    }
                }
            }

            double value;

            // Tuples compare by value, so a freshly created (productionId, seasonId) tuple finds
            // the stored entry.
            if (this.m_ProductionCapacityOffset.TryGetValue(Tuple.Create(productionId, seasonId), out value))
            {
                return value;
            }

            return 0.0;
        }

        /// <summary>
        /// Same lazy scheme, keyed by AuffTNr over the performance activity types; an unknown id or
        /// a zero offset gives 0.0.
        /// </summary>
        public double GetActivityTypeCapacityOffset(int activityId)
        {
            if (this.m_ActivityTypeCapacityOffset == null)
            {
                this.m_ActivityTypeCapacityOffset = new Dictionary<int, double>(100);

                foreach (var tmpClass in this.m_auffTypList)
                {

                    if (tmpClass.CapacityOffset != 0)
                    {
                        this.m_ActivityTypeCapacityOffset.Add(
                            tmpClass.AuffTNr,
                            (double)tmpClass.CapacityOffset);
                    }
                }
            }

            double value;

            if (this.m_ActivityTypeCapacityOffset.TryGetValue(activityId, out value))
            {
                return value;
            }

            return 0.0;
        }


        /// <summary>
        /// Compares only the Time() values, so dates are ignored. With MatineeTill at 15:00, a
        /// 15:00 start gets CapacityOffsetMatinee and a 15:01 start gets 0.
        /// </summary>
        public double GetCapacityOffsetByTime(DateTime time)
        {
            if (time.Time() > this.MatineeTill.Time())
            {
                return 0;
            }
            return this.CapacityOffsetMatinee;
        }

        /// <summary>
        /// Same lazy scheme, keyed by PreisNr over the loaded price groups; two price groups
        /// sharing a PreisNr with nonzero offsets would make Add throw.
        /// </summary>
        public double GetPriceGroupCapacityOffset(int priceGroupId)
        {
            if (this.m_PriceGroupCapacityOffset == null)
            {
                this.m_PriceGroupCapacityOffset = new Dictionary<int, double>(100);

                foreach (ts_DataPreise v_tmpClass in this.m_preise_C)
                {
                    if (v_tmpClass.CapacityOffset != 0)
                    {
                        this.m_PriceGroupCapacityOffset.Add(
                            v_tmpClass.PreisNr,
                            (double)v_tmpClass.CapacityOffset);
                    }
                }
            }

            double value;

            if (this.m_PriceGroupCapacityOffset.TryGetValue(priceGroupId, out value))
            {
                return value;
            }
            return 0.0;
        }
         
    }
}
