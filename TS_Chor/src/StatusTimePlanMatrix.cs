using System.Collections.Generic;
using Jalbeno.DataClasses;
using System.Collections;
using Jalbeno.Framework.Matrix;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Chor
{
    /// <summary>
    /// Hilfsklasse, die für eine bestimmte Personen-Teilmenge angibt, welcher Person
    /// welchen Personal-Status in welchem Zeitraum zugewiesen hat.
    /// </summary>
    public class StatusTimePlanMatrix
    {
        /// <summary>
        /// One list of staff statuses per period and person. A cell may hold null when nothing was
        /// added or after Clear.
        /// </summary>
        private readonly Matrixplan<ActivityOrPeriodCol, ts_DataPersonal, IList<ts_DataPersStatus>> m_data;
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="StatusTimePlanMatrix"/>.
        /// </summary>
        public StatusTimePlanMatrix(ICollection<ActivityOrPeriodCol> periods, ts_DataPersonal[] personen)
        {
            // Only personen is checked. A null periods collection goes to Matrixplan unchecked.
            Requires.NotNull(personen, "personen");

            m_data = new Matrixplan<ActivityOrPeriodCol, ts_DataPersonal, IList<ts_DataPersStatus>>(periods, personen);
        }

        /// <summary>
        /// Gibt die aktuelle Anzahl der Personen zurück.
        /// </summary>
        public int NumPersonen
        {
            get { return m_data.NumColumns; }
        }

        /// <summary>
        /// Gibt eine Auflistung der Zeiträume zurück.
        /// </summary>
        public ICollection<ActivityOrPeriodCol> Periods
        {
            get { return m_data.RowKeys; }
        }

        /// <summary>
        /// Fügt für die angegebene Person den Status zur angegebenen Person hinzu.
        /// </summary>
        public void AddCast(ActivityOrPeriodCol period, ts_DataPersonal person, ts_DataPersStatus status)
        {
            Requires.NotNull(person, "person");
            Requires.NotNull(status, "status");

            // A new list is only created when the cell is empty. SetData stores it so later calls
            // append to the same list. Duplicate statuses are not filtered, so adding the same
            // status twice stores it twice.
            IList<ts_DataPersStatus> cast = m_data.GetData(period, person) ?? new List<ts_DataPersStatus>();
            cast.Add(status);
            m_data.SetData(period, person, cast);
        }

        /// <summary>
        /// Gibt die Status der Person im angegebenen Zeitraum zurück.
        /// </summary>
        public IList<ts_DataPersStatus> GetCast(ActivityOrPeriodCol period, ts_DataPersonal person)
        {
            Requires.NotNull(person, "person");

            // May return null for an empty or cleared cell, so callers must check before using the
            // list.
            return m_data.GetData(period, person);
        }

        /// <summary>
        /// Löscht die Status der Person im angegebenen Zeitraum.
        /// </summary>
        public void Clear(ActivityOrPeriodCol period, ts_DataPersonal person)
        {
            Requires.NotNull(person, "person");
            Requires.NotNull(period, "period");

            // Stores null rather than an empty list, so GetCast returns null afterwards.
            m_data.SetData(period, person, null);
        }

        public void Clear()
        {
            m_data.Clear();
        }
    }
    
}
