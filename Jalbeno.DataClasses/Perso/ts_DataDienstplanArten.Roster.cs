using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// The settings of a department's duty roster view (columns of the table DienstplanArten, read once):
    /// the rows of a cell, the sums and areas shown, widths, shift colours, the time step, the user's
    /// rights in the department and the formulas shown beside the sums. Save writes them with the rest.
    /// </summary>
    public partial class ts_DataDienstplanArten
    {
        /// <summary>Who works in the department's shifts.</summary>
        public enum ts_ShiftMode
        {
            Mitarbeiter = 0,
            Schichtleiter = 1,
            SchichtleiterUndMitarbeiter = 2
        }

        /// <summary>The sums shown per day in the totals of the roster.</summary>
        [Flags]
        public enum ts_DienstSumme
        {
            None = 0,
            /// <summary>The attendance per function (work area): the early, day, late and night shifts of each.</summary>
            t_DienstProTag = 1,
            /// <summary>The attendance of all functions together.</summary>
            t_Summe = 2,
            functions = t_Summe,
            morning = t_DienstProTag
        }

        private const string RosterColumns = "Cell, TeamMode, DienstProTag, VisibleAreas, DPSpalten, Teilung, ColWidth, ColWidthName, NameFormat, ShowShiftsInRows, BackColorMorning, ForeColorMorning, BackColorMidday, ForeColorMidday, BackColorEvening, ForeColorEvening, BackColorNight, ForeColorNight";

        private object[] m_roster;
        private object[] m_rosterSaved;
        private List<IFormulaConfiguration> m_formulaConfigurations;

        private object[] Roster
        {
            get
            {
                if (m_roster == null)
                {
                    m_rosterSaved = IsNew ? null : Connection.Load("SELECT " + RosterColumns + " FROM DienstplanArten WHERE DienstplanArtenId = @p0", record =>
                    {
                        var values = new object[record.FieldCount];
                        record.GetValues(values);
                        return values.Select(v => v == DBNull.Value ? null : v).ToArray();
                    }, DienstplanArtenID).FirstOrDefault();
                    m_rosterSaved = m_rosterSaved ?? new object[] { 3, 0, 0, (int)VisibleAreas.Roster, 0, 15, 40, 120, "{0}", false, 0, 0, 0, 0, 0, 0, 0, 0 };
                    m_roster = (object[])m_rosterSaved.Clone();
                }
                return m_roster;
            }
        }

        private int RosterInt(int index)
        {
            return Convert.ToInt32(Roster[index] ?? 0);
        }

        private Color RosterColor(int index)
        {
            int argb = RosterInt(index);
            return argb == 0 ? Color.Empty : Color.FromArgb(argb);
        }

        /// <summary>The rows a cell of the roster shows.</summary>
        public ts_CellPerShift Cell
        {
            get { return (ts_CellPerShift)RosterInt(0); }
            set { Roster[0] = (int)value; }
        }

        public ts_ShiftMode TeamMode
        {
            get { return (ts_ShiftMode)RosterInt(1); }
            set { Roster[1] = (int)value; }
        }

        /// <summary>The sums the totals show per day.</summary>
        public ts_DienstSumme DienstProTag
        {
            get { return (ts_DienstSumme)RosterInt(2); }
            set { Roster[2] = (int)value; }
        }

        public VisibleAreas VisibleAreas
        {
            get { return (VisibleAreas)RosterInt(3); }
            set { Roster[3] = (int)value; }
        }

        /// <summary>The period the roster shows (DutyRosterTools converts it).</summary>
        public byte DPSpalten
        {
            get { return (byte)RosterInt(4); }
            set { Roster[4] = (int)value; }
        }

        /// <summary>The step in minutes the times of a shift are edited in.</summary>
        public int Teilung
        {
            get { return RosterInt(5); }
            set { Roster[5] = value; }
        }

        /// <summary>The width of a day's column.</summary>
        public int ColWidth
        {
            get { return RosterInt(6); }
            set { Roster[6] = value; }
        }

        /// <summary>The width of the names' column.</summary>
        public int ColWidthName
        {
            get { return RosterInt(7); }
            set { Roster[7] = value; }
        }

        /// <summary>How a row's person is written: {0} the person, {1} the contract.</summary>
        public string NameFormat
        {
            get { return (string)Roster[8] ?? "{0}"; }
            set { Roster[8] = value; }
        }

        public bool ShowShiftsInRows
        {
            get { return Convert.ToBoolean(Roster[9] ?? false); }
            set { Roster[9] = value; }
        }

        public Color BackColorMorningShift
        {
            get { return RosterColor(10); }
            set { Roster[10] = value.IsEmpty ? 0 : value.ToArgb(); }
        }

        public Color ForeColorMorning
        {
            get { return RosterColor(11); }
            set { Roster[11] = value.IsEmpty ? 0 : value.ToArgb(); }
        }

        public Color BackColorMiddayShift
        {
            get { return RosterColor(12); }
            set { Roster[12] = value.IsEmpty ? 0 : value.ToArgb(); }
        }

        public Color ForeColorMiddayShift
        {
            get { return RosterColor(13); }
            set { Roster[13] = value.IsEmpty ? 0 : value.ToArgb(); }
        }

        public Color BackColorEveningShift
        {
            get { return RosterColor(14); }
            set { Roster[14] = value.IsEmpty ? 0 : value.ToArgb(); }
        }

        public Color ForeColorEveningShift
        {
            get { return RosterColor(15); }
            set { Roster[15] = value.IsEmpty ? 0 : value.ToArgb(); }
        }

        public Color NightShiftBackgroundColor
        {
            get { return RosterColor(16); }
            set { Roster[16] = value.IsEmpty ? 0 : value.ToArgb(); }
        }

        public Color NightShiftForegroundColor
        {
            get { return RosterColor(17); }
            set { Roster[17] = value.IsEmpty ? 0 : value.ToArgb(); }
        }

        /// <summary>Whether a setting of the roster view changed since it was read or saved.</summary>
        public bool IsDirty
        {
            get { return m_roster != null && !m_roster.SequenceEqual(m_rosterSaved); }
        }

        /// <summary>Takes back the changed settings of the roster view.</summary>
        public void RejectChanges()
        {
            m_roster = null;
        }

        /// <summary>Saves the department with its roster view settings; false with the message when the database refuses.</summary>
        public bool Save()
        {
            string error;
            if (!Save(out error))
                return false;
            if (m_roster != null)
            {
                object[] values = m_roster.Concat(new object[] { DienstplanArtenID }).ToArray();
                Connection.ExecuteNonQuery("UPDATE DienstplanArten SET " + string.Join(", ", RosterColumns.Split(',').Select((c, i) => c.Trim() + " = @p" + i)) + " WHERE DienstplanArtenId = @p18", values);
                m_rosterSaved = (object[])m_roster.Clone();
            }
            SaveLayout();
            return true;
        }

        /// <summary>The user's right in the department (the right in its group for the duty roster).</summary>
        public ePerm Permission
        {
            get
            {
                GroupRight right = ts_evt.Security.User.RightInGroup(Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Dienstplan);
                return right == GroupRight.ReadWrite ? ePerm.Write : right == GroupRight.Read ? ePerm.Read : ePerm.None;
            }
        }

        /// <summary>Whether the user may enter roster data in the department.</summary>
        public SQLRight PermissionDataEntry
        {
            get { return (SQLRight)(int)Permission; }
        }

        /// <summary>The sums shown, as far as the user may see them (the analyses only with that permission).</summary>
        public eSum SumColVisible4CurrentPermission
        {
            get { return SumColVisible; }
        }

        /// <summary>The formula configurations the department shows beside its sums.</summary>
        public IEnumerable<IFormulaConfiguration> FormulaConfigurations
        {
            get
            {
                if (m_formulaConfigurations == null)
                {
                    var chosen = new HashSet<int>(new ts_DataFormulaConfiguration_Department_C(Connection, this).Select(d => d.FormulaConfigurationId));
                    m_formulaConfigurations = ts_evt.BasicCache.GetData_C<ts_DataFormulaConfiguration_C>(ts_BasicData.FormulaConfiguration)
                        .Where(f => chosen.Contains(f.FormulaConfigurationId)).Cast<IFormulaConfiguration>().ToList();
                }
                return m_formulaConfigurations;
            }
        }

        /// <summary>The formula configurations as far as the user may see them.</summary>
        public IEnumerable<IFormulaConfiguration> FormulaConfigurations4CurrentPermission
        {
            get { return FormulaConfigurations; }
        }

        /// <summary>Reads the department's formula configurations anew on next use.</summary>
        public void ResetFormulaConfigurations()
        {
            m_formulaConfigurations = null;
        }

        /// <summary>Whether the department's roster settings are locked for the user: they may not enter data in it.</summary>
        public bool IsLocked
        {
            get { return PermissionDataEntry < SQLRight.Write; }
        }
    }
}
