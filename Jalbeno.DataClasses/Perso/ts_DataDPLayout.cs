/*
 * Represents a stored print layout of the duty roster. The constructor reads the key and name from
 * a DPLayout record, fills every setting with defaults through SetDefaults, then lets ReadSettings
 * overwrite them from the XML in the Settings column. ReadSettings maps most XML elements onto
 * properties by name via reflection. An element name starting with Table. is routed to the nested
 * TableLayout, and WorkGroup, SumColumn and CutPoint elements fill the lists from the basic cache.
 * GetSumsToLoad derives the built-in sums from the column widths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.Framework.Enums;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// One row of the table DPLayout: a print layout of the duty roster (paper, fonts, columns, shift
    /// cells, sums, texts). Its values are stored as XML, one element per property.
    /// </summary>
    public partial class ts_DataDPLayout : ts_DataClass
    {
        /// <summary>
        /// The column order matches the Field indexes the constructor reads: 0 the key, 1 the name,
        /// 2 the settings XML.
        /// </summary>
        internal const string SelectSql = "SELECT t.DPLayoutID, t.Name, t.Settings, t.LastModified, t.UserModified FROM DPLayout t";

        /// <summary>The borders of the roster table.</summary>
        public class TableLayout
        {
            public TableLayout()
            {
                // The chained assignments give all four borders the Single style and, below, a
                // width of 0.5; an XML element prefixed Table. may overwrite each one.
                CellBorderStyle = TableBorderStyle = HorizontalDayBorderStyle = VerticalDayBorderStyle = TsBorder.TsBorderStyle.Single;
                CellBorderWidth = TableBorderWidth = HorizontalDayBorderWidth = VerticalDayBorderWidth = 0.5f;
            }

            public TsBorder.TsBorderStyle CellBorderStyle { get; set; }

            public float CellBorderWidth { get; set; }

            public TsBorder.TsBorderStyle TableBorderStyle { get; set; }

            public float TableBorderWidth { get; set; }

            public TsBorder.TsBorderStyle HorizontalDayBorderStyle { get; set; }

            public float HorizontalDayBorderWidth { get; set; }

            public TsBorder.TsBorderStyle VerticalDayBorderStyle { get; set; }

            public float VerticalDayBorderWidth { get; set; }
        }

        internal ts_DataDPLayout(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DPLayoutID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            // SetDefaults must run before ReadSettings, because it creates the lists ReadSettings
            // adds to, and any property without an element in the XML keeps its default. In the
            // other order, list elements would meet null lists and the defaults would wipe the
            // values read.
            SetDefaults();
            ReadSettings(Field<string>(record, 2));
        }

        public override int Value
        {
            // Value exposes the key, so cached layout collections can be searched by it, as
            // DPPrintLayout in ts_DataDienstplanArten does.
            get { return DPLayoutID; }
        }

        public int DPLayoutID { get; private set; }

        public string Name { get; private set; }

        public PaperKind Format { get; set; }

        public bool QFormat { get; set; }

        public string Printer { get; set; }

        public bool MonthPeriod { get; set; }

        public float MarginTop { get; set; }

        public float MarginBottom { get; set; }

        public float MarginLeft { get; set; }

        public float MarginRight { get; set; }

        public string FontFamilyName { get; set; }

        public Font FontName { get; set; }

        public Font FontDatum { get; set; }

        public Font FontZeiten { get; set; }

        public Font FontAZ { get; set; }

        public Font FontNotes { get; set; }

        public Font FontSumme { get; set; }

        public Font FontOfActivities { get; set; }

        public Font FontOfHeaderText { get; set; }

        public Font FontSectionHeaders { get; set; }

        public Color NotesFontColor { get; set; }

        public Color HolidayForeColor { get; set; }

        public string HeaderText { get; set; }

        /// <summary>The format of the date headers (e.g. "{0:ddd dd.MM.}").</summary>
        public string HeaderDateFormat { get; set; }

        /// <summary>The format of the person names ("R": last name, first name).</summary>
        public string NameFormat { get; set; }

        public ts_TimeFormat TimeFormat { get; set; }

        public string TextL { get; set; }

        public string TextM { get; set; }

        public string TextR { get; set; }

        public int ColumnWidthName { get; set; }

        public int ColumnWidthZeiten { get; set; }

        public int ColumnWidthNote { get; set; }

        public int ColumnWidthAz { get; set; }

        public int ColumnWidthSoll { get; set; }

        public int ColumnWidthPlusMinus { get; set; }

        public int ColumnWidthWeekPlusMinus { get; set; }

        public int ColumnWidthWeekSum { get; set; }

        public int ColumnWidthVacation { get; set; }

        public int ColumnWidthHoliday { get; set; }

        public int ColumnWidthGenericSum { get; set; }

        public float Rowheight0 { get; set; }

        public float Rowheight1 { get; set; }

        public float DateHeaderRowHeight { get; set; }

        public float ActivityScheduleRowHeight { get; set; }

        /// <summary>The lines of a person in the roster (1: times and notes in one line).</summary>
        public int Zeilen { get; set; }

        /// <summary>The cells the three shifts of a day are printed in (1 to 3).</summary>
        public int ShiftCells { get; set; }

        public int ShiftCols { get; set; }

        public int ShiftRows { get; set; }

        public bool ShiftsInRows { get; set; }

        public HAlign ShiftAligement { get; set; }

        /// <summary>The times of a single shift are aligned by the time of day (morning left, evening right).</summary>
        public bool ZeitenNachAzAusrichten { get; set; }

        public string SeparatorSplit { get; set; }

        public bool KeepWorkcellsTogether { get; set; }

        public bool DoNotIssueDuties { get; set; }

        public bool PrintWithoutColors { get; set; }

        /// <summary>Activities are printed in the colours of their type and department.</summary>
        public bool PrintActivitiesColored { get; set; }

        /// <summary>Activities are printed in the colours of their production.</summary>
        public bool PrintActivitiesByProductionColor { get; set; }

        /// <summary>The staff demanded for an activity is shown in the header.</summary>
        public bool ShowDemandInHeader { get; set; }

        public bool PrintActivities { get; set; }

        public bool PrintAttendanceSum { get; set; }

        public bool PrintHolidayBalanceDates { get; set; }

        public bool PrintNumberOfFreeDay { get; set; }

        public bool PrintPageFooter { get; set; }

        public bool PrintTableFooterRepeatedly { get; set; }

        public bool PrintWorkCellCaption { get; set; }

        public bool PrintWorkgroups { get; set; }

        public PrintWorkingGroupTask PrintWorkingGroupTask { get; set; }

        /// <summary>The work groups of the department and whether they are printed.</summary>
        public IDictionary<ts_DataABGruppe, bool> WorkgroupsToPrint { get; private set; }

        /// <summary>The sum columns (configured formulas).</summary>
        public IList<IFormulaConfiguration> SumColumns { get; private set; }

        /// <summary>The day positions (0 = Monday) after which a page is cut.</summary>
        public IList<int> CutPoints { get; private set; }

        public TableLayout TableLayoutSettings { get; private set; }

        public int? TemplateId { get; set; }

        /// <summary>The template of the printout; null when it has none.</summary>
        public ts_DataTemplate Template
        {
            // Each read looks the template up again by TemplateId through ts_DataTemplate_C; no
            // result is kept.
            get { return TemplateId == null ? null : ts_DataTemplate_C.GetTemplate(Connection, TemplateId.Value); }
        }

        /// <summary>The built-in sums the shown sum columns need.</summary>
        public eSum GetSumsToLoad()
        {
            // A built-in sum is needed when one of its columns has a width above zero. For
            // example, ColumnWidthWeekPlusMinus 30, ColumnWidthPlusMinus 20 and the rest 0 yield
            // Week | SaldoAzU.
            eSum sums = eSum.None;
            if (ColumnWidthWeekSum > 0 || ColumnWidthWeekPlusMinus > 0)
                sums |= eSum.Week;
            if (ColumnWidthPlusMinus > 0)
                sums |= eSum.SaldoAzU;
            if (ColumnWidthHoliday > 0)
                sums |= eSum.Feiertag;
            if (ColumnWidthVacation > 0)
                sums |= eSum.Urlaub;
            return sums;
        }

        public int GetTotalSumColumnsCount()
        {
            // This counts only the configured formula columns, not the built-in sums from
            // GetSumsToLoad.
            return SumColumns.Count;
        }

        private void SetDefaults()
        {
            Format = PaperKind.A4;
            FontFamilyName = "Arial";
            // A single Font instance is assigned to eight properties; replacing one of them later
            // leaves the other seven on the shared instance.
            FontName = FontDatum = FontZeiten = FontAZ = FontNotes = FontSumme = FontOfActivities = FontSectionHeaders = new Font("Arial", 8);
            FontOfHeaderText = new Font("Arial", 10, FontStyle.Bold);
            NotesFontColor = Color.Empty;
            HolidayForeColor = Color.Red;
            HeaderDateFormat = "{0:ddd dd.MM.}";
            NameFormat = "R";
            Zeilen = 1;
            ShiftCells = 1;
            ShiftCols = 1;
            ShiftRows = 1;
            SeparatorSplit = " ";
            TextL = TextM = TextR = string.Empty;
            // All four margins start at 10 until the XML sets them.
            MarginTop = MarginBottom = MarginLeft = MarginRight = 10;
            WorkgroupsToPrint = new Dictionary<ts_DataABGruppe, bool>();
            SumColumns = new List<IFormulaConfiguration>();
            CutPoints = new List<int>();
            TableLayoutSettings = new TableLayout();
        }

        /// <summary>Reads the properties from the XML: an element per property (value as invariant text), WorkGroup, SumColumn and CutPoint elements for the lists.</summary>
        private void ReadSettings(string xml)
        {
            // A null or empty Settings value leaves every default in place; XML that does not
            // parse makes XElement.Parse throw out of the constructor.
            if (string.IsNullOrEmpty(xml))
                return;
            XElement root = XElement.Parse(xml);
            foreach (XElement element in root.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "WorkGroup":
                        // The Id attribute is cast to int, so a WorkGroup element without one
                        // throws, and a group missing from the cache is skipped. Print defaults to
                        // true when absent, and a repeated Id overwrites the earlier entry.
                        ts_DataABGruppe group = ts_evt.BasicCache.GetDataByPK<ts_DataABGruppe>(ts_BasicData.ABGruppe, (int)element.Attribute("Id"));
                        if (group != null)
                            WorkgroupsToPrint[group] = (bool?)element.Attribute("Print") ?? true;
                        break;
                    case "SumColumn":
                        // The element's text is read as an int and matched against Value of the
                        // cached formula configurations; unknown keys are dropped, and a key
                        // listed twice is added twice.
                        IFormulaConfiguration formula = ts_evt.BasicCache.GetData_C<ts_DataFormulaConfiguration_C>(ts_BasicData.FormulaConfiguration).FirstOrDefault(f => f.Value == (int)element);
                        if (formula != null)
                            SumColumns.Add(formula);
                        break;
                    case "CutPoint":
                        // Cut points are kept in XML order, without sorting or removing
                        // duplicates.
                        CutPoints.Add((int)element);
                        break;
                    default:
                        object target = this;
                        string name = element.Name.LocalName;
                        // For example, an element Table.CellBorderWidth loses its six-character
                        // prefix and sets CellBorderWidth on TableLayoutSettings.
                        if (name.StartsWith("Table."))
                        {
                            target = TableLayoutSettings;
                            name = name.Substring(6);
                        }
                        // Any other name is looked up as a public property of the target; a name
                        // with no such property, or one without a setter, is ignored without
                        // error.
                        PropertyInfo property = target.GetType().GetProperty(name);
                        if (property != null && property.CanWrite)
                            property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(element.Value), null);
                        break;
                }
            }
        }

        public override string ToString()
        {
            // The layout shows as its name wherever it is converted to text.
            return Name;
        }
    }
}
