/*
 * Shows a fixed dialog for one duty roster entry: a from box and a to box for each of the three
 * shifts, plus a note, all filled from the entry in the constructor. OK calls Apply, which reads
 * and checks all three rows before it writes anything into the entry. It then saves through
 * DienstplanManager when the given manager is one, and through the entry's own Save otherwise.
 * Cancel closes through its DialogResult. OK closes only once Apply sets DialogResult.OK, so a
 * failed check or save leaves the dialog open with the typed text.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    /// <summary>
    /// The details of a duty roster entry: the times of its three shifts (hh:mm, the end after midnight when it
    /// lies before the start) and its note; saved through the roster's manager when there is one, which checks it.
    /// </summary>
    public class frmSchichtDetails : Form
    {
        /// <summary>
        /// Maps each row index to its shift; m_from, m_to and the periods array in Apply all use
        /// the same index into this array.
        /// </summary>
        private static readonly ts_Schicht[] Shifts = { ts_Schicht.Schicht1, ts_Schicht.Schicht2, ts_Schicht.Schicht3 };
        private readonly IDutyRosterManager m_manager;
        private readonly ts_DataDienstplanEintrag m_entry;
        private readonly TextBox[] m_from = new TextBox[3];
        private readonly TextBox[] m_to = new TextBox[3];
        private readonly TextBox m_note = new TextBox { Multiline = true, Width = 220, Height = 60 };

        /// <summary>
        /// The entry and its Vertrag must not be null, because the title reads the person's name.
        /// The manager may be null, in which case Apply saves through the entry itself.
        /// </summary>
        public frmSchichtDetails(IDutyRosterManager manager, ts_DataDienstplanEintrag entry)
        {
            m_manager = manager;
            m_entry = entry;
            Text = string.Format(Resources.frmSchichtDetails_TitleFormat, entry.Vertrag.PersonName, entry.Datum.ToShortDateString());
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Controls fill the three columns row by row, so each shift takes one row as label,
            // from, to. The empty labels added later keep the note and the buttons out of the
            // first column.
            var layout = new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Padding = new Padding(8) };
            for (int i = 0; i < Shifts.Length; i++)
            {
                Zeitraum? period = entry.GetPeriodOfShift(Shifts[i]);
                // A shift without a period shows two empty boxes. Only the clock time is shown, so
                // an end on the next day reads as its bare time, for example 06:00.
                m_from[i] = new TextBox { Width = 60, Text = period == null ? string.Empty : period.Value.Start.ToString("HH:mm") };
                m_to[i] = new TextBox { Width = 60, Text = period == null ? string.Empty : period.Value.End.ToString("HH:mm") };
                layout.Controls.Add(new Label { Text = (i + 1) + ".", AutoSize = true });
                layout.Controls.Add(m_from[i]);
                layout.Controls.Add(m_to[i]);
            }
            m_note.Text = entry.Bemerkung;
            layout.Controls.Add(new Label());
            layout.Controls.Add(m_note);
            layout.SetColumnSpan(m_note, 2);
            // New entries and entries without a modifying user get no last-change line.
            if (!entry.IsNew && entry.UserModified != null)
            {
                var changed = new Label { AutoSize = true, Text = string.Format(Resources.frmSchichtDetails_LastChangeOnFormat, entry.LastModified, entry.UserModified.UserName) };
                layout.Controls.Add(changed);
                layout.SetColumnSpan(changed, 3);
            }
            // The OK button has no DialogResult, so a click does not close the form by itself;
            // Apply decides.
            var ok = new Button { Text = "OK" };
            ok.Click += (sender, e) => Apply();
            var cancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            layout.Controls.Add(new Label());
            layout.Controls.Add(ok);
            layout.Controls.Add(cancel);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Takes the times and the note into the entry and saves it; a time that does not read stays to be mended.</summary>
        private void Apply()
        {
            var messages = Dependency.Resolve<IMessageService>();
            var periods = new Zeitraum?[Shifts.Length];
            for (int i = 0; i < Shifts.Length; i++)
            {
                // A row with both boxes empty leaves periods[i] null, which clears that shift when
                // the periods are written back.
                bool noFrom = string.IsNullOrWhiteSpace(m_from[i].Text), noTo = string.IsNullOrWhiteSpace(m_to[i].Text);
                if (noFrom && noTo)
                    continue;
                DateTime from, to;
                // Exactly one box filled: warn about the missing time and stop before anything in
                // the entry changes.
                if (noFrom || noTo)
                {
                    messages.ShowWarning(noFrom ? Resources.frmSchichtDetails_EnterFromTimeError : Resources.frmSchichtDetails_EnterToTimeError);
                    return;
                }
                if (!TryReadTime(m_from[i].Text, out from) || !TryReadTime(m_to[i].Text, out to))
                {
                    messages.ShowWarning(Resources.frmSchichtDetails_UnknownTimeFormatMessage);
                    return;
                }
                // Only the time of day counts, placed on the entry's date. An end at or before the
                // start moves to the next day: 22:00 to 06:00 on 3 May gives 3 May 22:00 to 4 May
                // 06:00, and 08:00 to 08:00 gives a full 24 hours.
                DateTime start = m_entry.Datum.Date + from.TimeOfDay;
                DateTime end = m_entry.Datum.Date + to.TimeOfDay;
                periods[i] = new Zeitraum(start, end <= start ? end.AddDays(1) : end);
            }
            // Reached only when every row passed, so a warning on any row leaves all shifts of the
            // entry as they were.
            for (int i = 0; i < Shifts.Length; i++)
                m_entry.SetPeriodOfShift(Shifts[i], periods[i]);
            m_entry.Bemerkung = m_note.Text;
            // With a DienstplanManager the entry is saved through it and the dialog closes with
            // OK. Any other manager, or none, falls back to the entry's own Save; on failure its
            // message is shown and the dialog stays open.
            var rosterManager = m_manager as DienstplanManager;
            string message;
            if (rosterManager != null)
                rosterManager.Save(m_entry);
            else if (!m_entry.Save(out message))
            {
                messages.ShowWarning(message);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reads 24-hour times after trimming: "7:30", "07:30", "0730" and "7", which means 7:00.
        /// The date part of the result is whatever TryParseExact gives, and callers use only its
        /// TimeOfDay. "24:00" does not read.
        /// </summary>
        private static bool TryReadTime(string text, out DateTime time)
        {
            return DateTime.TryParseExact(text.Trim(), new[] { "H:mm", "HH:mm", "HHmm", "H" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out time);
        }
    }
}
