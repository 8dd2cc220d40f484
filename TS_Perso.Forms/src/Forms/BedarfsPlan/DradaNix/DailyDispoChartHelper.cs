/*
 * Static helpers for a daily dispatch Gantt chart built on PlexityHide GTP. They paint horizontal
 * and vertical grid lines during offscreen drawing, and they set snapping and data binding for the
 * work-shift layer. They build tooltip header and text pairs for activities, tasks, casts and
 * shifts, and push them into a WinForms ToolTip. They fill each time item with a fixed upper-right
 * label and a flexible upper-left label trimmed to fit. When a time item is moved, a task dialog
 * asks whether to create, move or stretch a shift, and the chosen change is passed to
 * BedarfsPlanManager, whose static CommandButtonResult is read right after each dialog.
 */
using Jalbeno.Perso.Forms.EinsatzPlan;
namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    using PlexityHide.GTP;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;
    using Jalbeno.Core;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Extensions;
    using Jalbeno.Framework.Forms.TaskDialog;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Perso;
    using Jalbeno.Perso.Forms;
    using Jalbeno.Perso.Forms.EinsatzPlan;
    using Jalbeno.Perso.Forms.Properties;

    /// <summary>
    /// Holds no instance state; every member is static and works only on the arguments passed in.
    /// </summary>
    public class DailyDispoChartHelper
    {
        /// <summary>
        /// Constant offset of 5 exposed to callers; its unit is not fixed here.
        /// </summary>
        public static int DisplayOffSet
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Snap resolution of 15 minutes, turned into a TimeSpan by CreateWorkShiftLayer for both
        /// shift start and stop.
        /// </summary>
        public static int SnapInMinutes
        {
            get
            {
                return 15;
            }
        }

        /// <summary>
        /// Opens the shift detail form modally for the given roster entry, using the manager's
        /// RosterManager, and returns its DialogResult so the caller can decide whether to reload.
        /// </summary>
        public static DialogResult EditShift(ts_DataDienstplanEintrag dpe, BedarfsPlanManager manager)
        {
            frmSchichtDetails frmSchichtDetail = new frmSchichtDetails(manager.RosterManager, dpe);

            var result = frmSchichtDetail.ShowDialog();

            return result;
        }

        /// <summary>
        /// Draws one line under each root node and under each of its direct sub nodes, one level
        /// deep only, across the full CalcLeft to CalcRight width.
        /// </summary>
        public static void DrawHorizontalGridLines(Gantt gantt, PlexityHide.GTP.OffscreenDrawArgs e, OffscreenDraw aOffscreenDraw)
        {
            // When the grid shows a header, the line is moved up by the header height; e.g. with a
            // 20 px header, a node whose rect bottom is 60 gets its line at y = 40.
            var calcHeaderOffset = 0;

            if (gantt.Grid.HasHeader)
            {
                // The header height is read from the first column's cell layout, so a grid with a
                // header needs at least one column.
                calcHeaderOffset = gantt.Grid.Columns[0].ColumnCell.Layout.MinHeight;
            }

            for (var i = 0; i < gantt.Grid.GridStructure.RootNodes.Count; i++)
            {
                var rectGridNodeMainNode = gantt.Grid.GridStructure.RootNodes[i].Rect();

                // The line colour follows the date scaler's foreground colour, so grid lines match
                // the scale text.
                e.G.DrawLine(
                    new Pen(new SolidBrush(gantt.DateScaler.ForeColor)),
                    aOffscreenDraw.CalcLeft,
                    rectGridNodeMainNode.Bottom - calcHeaderOffset,
                    aOffscreenDraw.CalcRight,
                    rectGridNodeMainNode.Bottom - calcHeaderOffset);

                for (var j = 0; j < gantt.Grid.GridStructure.RootNodes[i].SubNodes.Count; j++)
                {
                    var rectGridNodeSubNode = gantt.Grid.GridStructure.RootNodes[i].SubNodes[j].Rect();

                    e.G.DrawLine(
                        new Pen(new SolidBrush(gantt.DateScaler.ForeColor)),
                        aOffscreenDraw.CalcLeft,
                        rectGridNodeSubNode.Bottom - calcHeaderOffset,
                        aOffscreenDraw.CalcRight,
                        rectGridNodeSubNode.Bottom - calcHeaderOffset);
                }
            }
        }

        /// <summary>
        /// Draws one dotted black line per hour, from the scaler's StartTime up to but not
        /// including StopTime, over the full CalcTop to CalcBottom height.
        /// </summary>
        public static void DrawVerticalGridLines(Gantt gantt, PlexityHide.GTP.OffscreenDrawArgs e, OffscreenDraw aOffscreenDraw)
        {
            var scaler1 = gantt.DateScaler;
            for (DateTime date = scaler1.StartTime; date < scaler1.StopTime; date = date.AddHours(1.0))
            {
                // Truncates to the full hour before drawing, so a start of 07:40 gives a line at
                // 07:00 and then 08:00, 09:00; after the first pass every value is already a whole
                // hour.
                date = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                var PixelHour = scaler1.TimeToPixel(date);
                e.G.DrawLine(new Pen(Color.Black) { DashStyle = DashStyle.Dot }, PixelHour, aOffscreenDraw.CalcTop, PixelHour, aOffscreenDraw.CalcBottom);
            }
        }

        /// <summary>
        /// Builds a new layout on every read through GanttTools with Near/Far alignment; it is used
        /// for the fixed label of each time item.
        /// </summary>
        public static TimeItemTextLayout UpperRightLayout
        {
            get
            {
                return GanttTools.GetTimeItemTextLayoutByAlignment(StringAlignment.Near, StringAlignment.Far);
            }
        }

        /// <summary>
        /// Near/Near layout used for the flexible label that ResizeString shortens.
        /// </summary>
        private static TimeItemTextLayout UpperLeftLayout
        {
            get
            {
                return GanttTools.GetTimeItemTextLayoutByAlignment(StringAlignment.Near, StringAlignment.Near);
            }
        }

        /// <summary>
        /// Sets the "tiWorkShift" layout to snap start and stop to SnapInMinutes and binds the
        /// layer to the node's WorkShifts list.
        /// </summary>
        public static void CreateWorkShiftLayer(Layer l, NodeItem nodeItem, Gantt gantt)
        {
            // define time resolution as x minutes 
            TimeSpan snap = new TimeSpan(0, DailyDispoChartHelper.SnapInMinutes, 0);
            gantt.TimeItemLayouts.GetFromName("tiWorkShift").SnapStartTime = snap;
            gantt.TimeItemLayouts.GetFromName("tiWorkShift").SnapStopTime = snap;

            // These names must match the WorkShift properties StartValue and EndValue, which
            // CheckTimeItemMovement also reads.
            l.NameInDS_Start = "StartValue";
            l.NameInDS_Stop = "EndValue";
            l.DataSource = nodeItem.WorkShifts;
        }

        /// <summary>
        /// Header is the activity type name plus the title; text is the start as weekday and date
        /// with time, a dash and the end time, the stage name in brackets, then the technical
        /// remark on a new line.
        /// </summary>
        public static void CreateToolTipTextsForActivity(out string tipHeader, out string tipText, ts_DataAuff activity)
        {
            tipHeader = string.Empty;
            tipText = string.Empty;
            // On null both out values stay empty strings; they must be assigned before this early
            // return.
            if (activity == null)
            {
                return;
            }

            tipHeader = activity.AuffTyp.Name + " " + activity.Titel;

            tipText = activity.Start.ToString("ddd dd.MM.yyyy HH:mm");
            tipText = tipText.Add(activity.End.ToString("HH:mm"), "-");
            tipText = tipText.Add("(" + activity.Buehne.Name + ")", " ");
            tipText = tipText.Add(activity.BemerkungTechnik, Environment.NewLine);
        }

        /// <summary>
        /// Uses StartWithOffset rather than the raw start, and the stage of the linked activity;
        /// the task description is both the header and the last line.
        /// </summary>
        public static void CreateToolTipTextsForDailyTask(out string header, out string text, ts_DataBesetzungData data)
        {
            header = string.Empty;
            text = string.Empty;
            if (data == null)
            {
                return;
            }

            header = data.Task.Beschreibung;

            text = data.StartWithOffset.ToString("ddd dd.MM.yyyy HH:mm");
            text = text.Add(data.End.ToString("HH:mm"), "-");
            text = text.Add("(" + data.Auff.Buehne.Name + ")", " ");
            text = text.Add(data.Task.Beschreibung, Environment.NewLine);
        }

        /// <summary>
        /// Same layout as the daily task text, but the header names the activity type and the
        /// activity title.
        /// </summary>
        public static void CreateToolTipTextsForCastData(out string tipHeader, out string tipText, ts_DataBesetzungData cast)
        {
            tipHeader = string.Empty;
            tipText = string.Empty;
            if (cast == null)
            {
                return;
            }

            tipHeader = cast.AuffTyp.Name + " " + cast.Auff.Titel;

            tipText = cast.StartWithOffset.ToString("ddd dd.MM.yyyy HH:mm");
            tipText = tipText.Add(cast.End.ToString("HH:mm"), "-");
            tipText = tipText.Add("(" + cast.Auff.Buehne.Name + ")", " ");
            tipText = tipText.Add(cast.Task.Beschreibung, Environment.NewLine);
        }

        /// <summary>
        /// Header is the person name from the daily entry's contract.
        /// </summary>
        public static void CreateToolTipTextsForWorkShift(out string tipHeader, out string tipText, WorkShift shift)
        {
            tipHeader = string.Empty;
            tipText = string.Empty;
            if (shift == null)
            {
                return;
            }

            tipHeader = shift.DailyEntry.Vertrag.PersonName;

            // Period is nullable; without a value the text holds only the remark.
            if (shift.Period != null)
            {
                tipText = shift.Period.Value.Start.ToString("ddd dd.MM.yyyy HH:mm");
                tipText = tipText.Add(shift.Period.Value.End.ToString("HH:mm"), "-");
            }
            tipText = tipText.Add(shift.DailyEntry.Bemerkung, Environment.NewLine);
        }

        /// <summary>
        /// Builds the tooltip for a task tied to an activity and adds a man-hour summary with
        /// planned and remaining time from the manager.
        /// </summary>
        public static void CreateToolTipTextForActivityBoundTask(out string tipHeader, out string tipText, ts_DataAuffTechAufgabe task, BedarfsPlanManager manager)
        {
            tipHeader = string.Empty;
            tipText = string.Empty;
            if (task == null)
            {
                return;
            }
            double duration;
            int persons;
            double manhourDebit;
            string WasntPlanedHours;

            // Duration comes from the offset start and end in decimal hours; e.g. 18:00 to 20:30
            // gives 2.5.
            TimeSpan dura = task.EndWithOffset - task.StartWithOffset;
            duration = dura.TotalHours;
            persons = task.ArbeiterAnzahl;
            // A positive Snr on the activity gives a header with activity type and title;
            // otherwise BesetzungStd is shown.
            if (task.Auff.Snr > 0)
            {
                tipHeader = task.Auff.AuffTyp.Name + " " + task.Auff.Titel;
            }
            else
            {
                tipHeader = task.BesetzungStd.ToString();
            }
            // The time range shown is the activity's start, in the culture's general short format,
            // and its end time, not the task's own times.
            tipText = task.Auff.Start.ToString("g");
            tipText = tipText.Add(task.Auff.End.ToString("HH:mm"), "-");
            // Group name, hours and persons are shown only when the task has an ABGruppe.
            if (task.ABGruppe != null)
            {
                tipText = tipText.Add(task.ABGruppe.Name, Environment.NewLine);
                // The resource label is part of the separator, so it sits between the previous
                // line and the value; duration is written unformatted, e.g. 2.5.
                tipText = tipText.Add(duration.ToString(), Environment.NewLine + Properties.Resources.DradaNixHelper_HoursText);
                tipText = tipText.Add(persons.ToString(), Environment.NewLine + Properties.Resources.DradaNixHelper_PersonsText);
            }
            // Man-hour debit is persons times duration; e.g. 3 persons for 2.5 hours gives 7.5,
            // formatted as hours and minutes.
            manhourDebit = persons * duration;
            WasntPlanedHours = Properties.Resources.DradaNixHelper_ManHoursDebit + ts_Convert.DoubleHoursToHourMinuteString(manhourDebit) +
                Properties.Resources.DradaNixHelper_PlanedText + ts_Convert.DoubleHoursToHourMinuteString(manager.GetPlanedTime(task)) +
                Properties.Resources.DradaNixHelper_NotPlanedText + ts_Convert.DoubleHoursToHourMinuteString(manager.GetTimeToGo(task));

            tipText = tipText.Add(WasntPlanedHours, Environment.NewLine);
        }

        /// <summary>
        /// Shows only the date range without times; stage, activity type and open man-hours appear
        /// only when the task has an activity.
        /// </summary>
        public static void CreateToolTipUnboundTask(out string tipHeader, out string tipText, UnboundTask task)
        {
            tipHeader = string.Empty;
            tipText = string.Empty;
            if (task == null)
            {
                return;
            }

            tipHeader = task.Task.Beschreibung;
            tipText = task.Start.ToString("dd.MM.yyyy");
            tipText = tipText.Add(task.End.ToString("dd.MM.yyyy"), "-");
            // Activity and stage are checked for null, but AuffTyp on an existing activity is read
            // without a check.
            if (task.Task.Auff != null)
            {
                if (task.Task.Auff.Buehne != null)
                {
                    tipText = tipText.Add("(" + task.Task.Auff.Buehne.Name + ")", " ");
                }
                tipText = tipText.Add(task.Task.Auff.AuffTyp.Name, Environment.NewLine);
                // IntendedDuration is in minutes here and is formatted as hours and minutes.
                tipText = tipText.Add(Properties.Resources.DradaNixHelper_OpenManHours + ts_Convert.MinutesToHourMinuteString(task.Task.IntendedDuration),
                    Environment.NewLine);
            }
        }

        /// <summary>
        /// Only the text is compared, so a new header with unchanged text is not applied.
        /// </summary>
        public static void ShowToolTip(string header, string text, Gantt gantt, ToolTip tt)
        {
            // don't update items if the tooltip shouldn't change
            if (tt.GetToolTip(gantt.TimeItemArea) == text)
            {
                return;
            }

            tt.SetToolTip(gantt.TimeItemArea, text);
            tt.ToolTipTitle = header;
        }

        /// <summary>
        /// Copies the source chart's grid width to the other chart so both time areas start at the
        /// same x; assigns only when the widths differ.
        /// </summary>
        public static void SyncGanttGridWidth(Gantt gToSync, Gantt gSource)
        {
            if (gToSync.GridWidth == gSource.GridWidth)
            {
                return;
            }
            gToSync.GridWidth = gSource.GridWidth;
        }

        /// <summary>
        /// Clears existing texts first so items with other data types end up with no labels.
        /// </summary>
        public static void SetTimeItemTextsGanttMiddle(TimeItem ti)
        {
            ti.TimeItemTexts.Clear();
            var userRef = ti.UserReference;
            if (!(userRef is ts_DataBesetzungData))
            {
                return;
            }
            // Only task-bound cast data whose Task is a ts_DataAuffTechAufgabe gets labels; other
            // tasks return with cleared texts.
            var task = ((ts_DataBesetzungData)userRef).Task as ts_DataAuffTechAufgabe;
            if (task == null)
            {
                return;
            }

            TimeItemText fixedTIT = null;
            // Tasks whose activity is in the Aufgaben category show the task description on the
            // right; others show the ABGruppe short name.
            if (task.Auff.AuffTyp.Category == ts_Category.Aufgaben)
            {
                fixedTIT = GetUpperRightTaskBez(task);
            }
            else
            {
                fixedTIT = GetUpperRightABGroup(task);
            }
            TimeItemText flexTIT = GetUpperLeftAuffTyp(task.Auff);

            // The left label is cut to the width left over by the right label before both are
            // added.
            ResizeString(ti, fixedTIT, flexTIT);

            ti.TimeItemTexts.Add(fixedTIT);
            ti.TimeItemTexts.Add(flexTIT);
        }

        /// <summary>
        /// Right label is the signed intended duration; left label is the description, cut to fit.
        /// </summary>
        public static void SetTimeItemTextsUnboundTask(UnboundTask task, TimeItem ti)
        {
            ti.TimeItemTexts.Clear();
            TimeItemText fixedTIT = GetUpperRightIntendedDuration(task);
            TimeItemText flexTIT = GetUpperLeftName(task);

            ti.TimeItemTexts.Add(fixedTIT);
            ti.TimeItemTexts.Add(flexTIT);

            ResizeString(ti, fixedTIT, flexTIT);
        }

        /// <summary>
        /// Left label is the task description; right label is persons and remaining hours.
        /// </summary>
        public static void SetTimeItemTextsDayBoundTask(ts_DataAuffTechAufgabe task, TimeItem ti, BedarfsPlanManager manager)
        {
            ti.TimeItemTexts.Clear();
            TimeItemText flexTIT = GetUpperLeftTaskBez(task);
            TimeItemText fixedTIT = GetUpperRightHoursToGo(task, manager);

            ti.TimeItemTexts.Add(fixedTIT);
            ti.TimeItemTexts.Add(flexTIT);

            ResizeString(ti, fixedTIT, flexTIT);
        }

        /// <summary>
        /// Same right label as day-bound tasks, but the left label is the activity type short name.
        /// </summary>
        public static void SetTimeItemTextsAcitivityBoundTask(ts_DataAuffTechAufgabe task, TimeItem ti, BedarfsPlanManager manager)
        {
            ti.TimeItemTexts.Clear();
            TimeItemText fixedTIT = GetUpperRightHoursToGo(task, manager);
            TimeItemText flexTIT = GetUpperLeftAuffTyp(task.Auff);

            ti.TimeItemTexts.Add(fixedTIT);
            ti.TimeItemTexts.Add(flexTIT);

            ResizeString(ti, fixedTIT, flexTIT);
        }

        /// <summary>
        /// Measures the fixed label in the chart's font and gives the flexible label the rest of
        /// the item width; e.g. item 120 px, fixed 40 px plus 1 gives 41, so the flexible text is
        /// cut to 79 px.
        /// </summary>
        private static void ResizeString(TimeItem ti, TimeItemText fixedTit, TimeItemText flexTit)
        {
            Graphics g = Graphics.FromHwndInternal(ti.Gantt.Handle);
            // If no Graphics can be made from the chart handle, the flexible text stays untrimmed.
            if (g != null)
            {
                int fixedLenght = (int)g.MeasureString(fixedTit.Text, fixedTit.TimeItemTextLayout.Font).Width + 1;
                flexTit.Text = flexTit.Text.CutToLenght(g, ti.RawRect().Width - fixedLenght, true, flexTit.TimeItemTextLayout.Font);
            }
        }

        /// <summary>
        /// The two trailing spaces on every left label keep a gap before the right label after
        /// trimming.
        /// </summary>
        private static TimeItemText GetUpperLeftName(UnboundTask task)
        {
            TimeItemText tit = new TimeItemText();
            tit.TimeItemTextLayout = UpperLeftLayout;
            tit.Text = task.Description + "  ";
            return tit;
        }

        public static TimeItemText GetUpperLeftAuffTyp(ts_DataAuff auff)
        {
            TimeItemText tit = new TimeItemText();
            tit.TimeItemTextLayout = UpperLeftLayout;
            tit.Text = auff.AuffTyp.ShortName + "  ";
            return tit;
        }

        public static TimeItemText GetUpperLeftTaskBez(ts_DataAuffTechAufgabe task)
        {
            TimeItemText tit = new TimeItemText();
            tit.TimeItemTextLayout = UpperLeftLayout;
            tit.Text = task.Beschreibung + "  ";
            return tit;
        }

        /// <summary>
        /// Empty label when the task has no ABGruppe.
        /// </summary>
        public static TimeItemText GetUpperRightABGroup(ts_DataAuffTechAufgabe task)
        {
            TimeItemText tit = new TimeItemText();
            tit.TimeItemTextLayout = UpperRightLayout;
            string label = string.Empty;
            if (task.ABGruppe != null)
            {
                label = task.ABGruppe.ShortName;
            }
            tit.Text = label;
            return tit;
        }

        public static TimeItemText GetUpperRightTaskBez(ts_DataAuffTechAufgabe task)
        {
            TimeItemText tit = new TimeItemText();
            tit.TimeItemTextLayout = UpperRightLayout;
            tit.Text = task.Beschreibung ?? "";
            return tit;
        }

        /// <summary>
        /// Splits a minute count into hours and minutes with a separate sign; e.g. -135 gives 2
        /// hours, 15 minutes, and the label "-02:15".
        /// </summary>
        public static TimeItemText GetUpperRightIntendedDuration(UnboundTask task)
        {
            double hours = Math.Floor(Math.Abs(task.IntendedDuration / 60));
            double minutes = Math.Abs(task.IntendedDuration) - (hours * 60);
            bool isNegative = task.IntendedDuration < 0;
            // The "00" format pads to two digits but does not cut off more, so 100 hours shows as
            // "100".
            string label = hours.ToString("00") + ":" + minutes.ToString("00");
            if (isNegative)
            {
                label = "-" + label;
            }

            TimeItemText tit = new TimeItemText();
            tit.TimeItemTextLayout = UpperRightLayout;
            tit.Text = label;
            return tit;
        }

        /// <summary>
        /// Empty text when the stage short name is null; the stage itself is not checked.
        /// </summary>
        public static TimeItemText GetUpperRightStageBez(ts_DataAuff act)
        {
            TimeItemText tit = new TimeItemText();
            tit.TimeItemTextLayout = UpperRightLayout;
            tit.Text = act.Buehne.ShortName ?? "";
            return tit;
        }

        /// <summary>
        /// Turns remaining decimal hours into "persons P/hh:mm"; e.g. 3 workers and 3.75 hours give
        /// "3P/03:45", and -1.5 hours gives "-01:30" because the minutes use their absolute value.
        /// </summary>
        public static TimeItemText GetUpperRightHoursToGo(ts_DataAuffTechAufgabe task, BedarfsPlanManager manager)
        {
            double hoursToGo = manager.GetTimeToGo(task);
            int numberOfHoursToGo = (int)hoursToGo;
            double minutesToGo = (hoursToGo - numberOfHoursToGo) * 60;

            TimeItemText tit = new TimeItemText();
            tit.TimeItemTextLayout = UpperRightLayout;
            tit.Text = task.ArbeiterAnzahl + "P/" + numberOfHoursToGo.ToString("00") + ":" + Math.Abs(minutesToGo).ToString("00");
            return tit;
        }

        /// <summary>
        /// Creates a print header image as wide as an A4 page by 100 px, with the title in 16 pt at
        /// the top and the date label plus today's short date in 12 pt at y = 30.
        /// </summary>
        public static Image GetHeader()
        {
            Image img = new Bitmap(ts_Convert.GetPaperSizeByPaperKind(System.Drawing.Printing.PaperKind.A4).Width, 100);
            Graphics g = Graphics.FromImage(img);
            g.DrawString(Resources.DradaNixHelper_PrintHeaderOne, new Font("Arial", 16f), new SolidBrush(Color.Black), new PointF(0, 0));
            g.DrawString(Resources.DradaNixHelper_PrintHeaderDate + DateTime.Now.ToShortDateString(), new Font("Arial", 12f),
                new SolidBrush(Color.Black), new PointF(0f, 30f));
            return img;
        }

        /// <summary>
        /// Returns true when end minus start is at most 24 hours, so exactly 24 passes and a
        /// negative span passes too; diff is then zero. Otherwise diff is the excess, e.g. 26 hours
        /// gives 2 hours and false.
        /// </summary>
        public static bool ValidateSpanSmaller24H(out TimeSpan diff, DateTime start, DateTime end)
        {
            TimeSpan test = end - start;
            TimeSpan _24h = new TimeSpan(24, 0, 0);
            if (test <= _24h)
            {
                diff = new TimeSpan(0);
                return true;
            }
            else
            {
                diff = test - _24h;
                return false;
            }
        }

        /// <summary>
        /// Handles a time item dropped on a person row between start and stop, checked against that
        /// person's shifts starting on the same calendar day as start.
        /// </summary>
        public static void CheckTimeItemMovement(NodeItem item, DateTime start, DateTime stop, BedarfsPlanManager manager)
        {
            // The null check comes first so the WorkShifts query never runs on a missing item;
            // with no shift that day the user is offered a new one.
            if ((item == null) || item.WorkShifts.Where(ws => ws.StartValue.Date == start.Date).Count() == 0)
            {
                int buttonId = ShowMessageBoxForNew();
                // do nothing
                if ((buttonId != 0) || (item == null))
                    return;
                manager.CreateNewShift(start, item.Person);
                return;
            }
            // Uses the same date filter as above, so at least one candidate shift exists here.
            WorkShift nearestShift = BedarfsPlanManager.GetNearestShift(start, stop, item.WorkShifts.Where(ws => ws.StartValue.Date == start.Date));
            // Nothing to do when the nearest shift already covers the whole dropped span.
            if ((nearestShift.StartValue <= start) && (nearestShift.EndValue >= stop))
                return;

            // Button indexes follow the order of the concatenated texts: 0 match, 1 extend, 2
            // move, 3 do nothing; -1 means the dialog was cancelled.
            switch (ShowMessageBoxForChangeShift())
            {
                case 0:
                    // match shift
                    manager.MoveShift(start, stop, nearestShift);
                    // Matching moves the shift first and then stretches it, so it covers both the
                    // new start and the new stop.
                    manager.StrechShift(start, stop, nearestShift);
                    break;
                case 1:
                    // extend shift
                    manager.StrechShift(start, stop, nearestShift);
                    break;
                case 2:
                    // move shift
                    manager.MoveShift(start, stop, nearestShift);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Forces emulation mode and offers four command buttons with OK/Cancel; returns -1 unless
        /// OK was pressed.
        /// </summary>
        private static int ShowMessageBoxForChangeShift()
        {
            cTaskDialog.ForceEmulationMode = true;
            var res = cTaskDialog.ShowTaskDialogBox(Properties.Resources.DradaNixHelper_MoveTaskDialogTitle,
                Properties.Resources.DradaNixHelper_MoveTaskDialogMainInstructions, string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty, Properties.Resources.DradaNixHelper_MoveTaskDialogMatchShift +
                Properties.Resources.DradaNixHelper_MoveTaskDialogExtendShift + Properties.Resources.DradaNixHelper_MoveTaskDialogMoveShift +
                Properties.Resources.DradaNixHelper_MoveTaskDialogDoNothing, eTaskDialogButtons.OKCancel, eSysIcons.Question, eSysIcons.Question,
                false);
            // CommandButtonResult is static on cTaskDialog and is read right after the dialog
            // closes, before any other dialog can overwrite it.
            if (res != DialogResult.OK)
                return -1;
            else
                return cTaskDialog.CommandButtonResult;
        }

        /// <summary>
        /// Offers two command buttons, 0 add shift and 1 do nothing, and returns -1 when the dialog
        /// does not end with OK.
        /// </summary>
        private static int ShowMessageBoxForNew()
        {
            cTaskDialog.ForceEmulationMode = true;
            var res = cTaskDialog.ShowTaskDialogBox(Properties.Resources.DradaNixHelper_MoveTaskDialogTitle,
                Properties.Resources.DradaNixHelper_MoveTaskDialogNoShiftMainInstruction, string.Empty, string.Empty, 
                string.Empty, string.Empty, string.Empty, Properties.Resources.DradaNixHelper_MoveTaskDialogAddShift + 
                Properties.Resources.DradaNixHelper_MoveTaskDialogDoNothing, eTaskDialogButtons.OKCancel, eSysIcons.Question, 
                eSysIcons.Question,
                false);
            if (res != DialogResult.OK)
                return -1;
            else
                return cTaskDialog.CommandButtonResult;
        }
    }
}
