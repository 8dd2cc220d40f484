// Stand-in for DevExpress.XtraEditors.DateEdit (DevExpress): a date editor; the drop-down shows a
// calendar, typed text is parsed as a date in the current culture.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class DateEdit : PopupBaseEdit
    {
        private MonthCalendar m_calendar;

        public DateEdit()
        {
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemDateEdit();
        }

        protected override bool TryParseText(string text, out object value)
        {
            value = null;
            if (string.IsNullOrEmpty(text))
                return true;
            DateTime date;
            // Accepts any form the current culture's DateTime.TryParse accepts; the DevExpress
            // DateEdit parses typed text through its edit mask.
            if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                return false;
            value = date;
            return true;
        }

        protected override Control CreatePopupControl()
        {
            m_calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime)
                m_calendar.SetDate((DateTime)EditValue);
            m_calendar.DateSelected += (s, e) => ClosePopup(PopupCloseMode.Normal);
            return m_calendar;
        }

        protected override void OnPopupClosed(PopupCloseMode closeMode)
        {
            if (closeMode == PopupCloseMode.Normal)
                EditValue = m_calendar.SelectionStart.Date;
            m_calendar.Dispose();
            Focus();
        }
    }
}
