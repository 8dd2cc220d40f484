using System;
using System.ComponentModel;
using System.Globalization;

namespace Jalbeno.Framework
{
    /// <summary>A date, or only the year of it (kept as the 1st of January); DisplayValue shows and reads it as text.</summary>
    public class DateOrYear : INotifyPropertyChanged
    {
        private DateTime? m_date;
        private bool m_isYearOnly;

        public event PropertyChangedEventHandler PropertyChanged;

        public DateTime? Date
        {
            get { return m_date; }
            set
            {
                m_date = value;
                OnChanged("Date");
            }
        }

        public bool IsYearOnly
        {
            get { return m_isYearOnly; }
            set
            {
                m_isYearOnly = value;
                OnChanged("IsYearOnly");
            }
        }

        /// <summary>
        /// The year ("1875") or the short date of the current culture; an empty text clears it. A text
        /// that is neither a year nor a date throws a FormatException.
        /// </summary>
        public string DisplayValue
        {
            get
            {
                if (m_date == null)
                    return string.Empty;
                return m_isYearOnly ? m_date.Value.Year.ToString(CultureInfo.CurrentCulture) : m_date.Value.ToString("d", CultureInfo.CurrentCulture);
            }
            set
            {
                string text = (value ?? string.Empty).Trim();
                int year;
                DateTime date;
                if (text.Length == 0)
                {
                    m_date = null;
                    m_isYearOnly = false;
                }
                else if (text.Length <= 4 && int.TryParse(text, NumberStyles.None, CultureInfo.CurrentCulture, out year) && year > 0)
                {
                    m_date = new DateTime(year, 1, 1);
                    m_isYearOnly = true;
                }
                else if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                {
                    m_date = date.Date;
                    m_isYearOnly = false;
                }
                else
                {
                    throw new FormatException("\"" + text + "\" is neither a year nor a date.");
                }
                OnChanged("DisplayValue");
            }
        }

        private void OnChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
