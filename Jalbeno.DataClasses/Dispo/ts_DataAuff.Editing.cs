using System;
using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The activity as it is planned: its season, period and cast; a new activity, saving and deleting.</summary>
    public partial class ts_DataAuff
    {
        private ts_DataBesetzungData_C m_cast;

        /// <summary>A new activity on the stage, starting and ending at the start; written by Save.</summary>
        internal ts_DataAuff(TsDBA connection, DateTime start, ts_DataBuehne stage) : base(connection)
        {
            Period = new Zeitraum(start, start);
            ZrNr = stage == null ? 0 : stage.Nr;
            Buehne = stage;
        }

        /// <summary>The season the activity's date lies in, null when none does.</summary>
        public ts_DataSpielzeit Season
        {
            get { return ts_DataSpielzeit_C.GetOverlappingSeasons(new Zeitraum(Datum.Date, Datum.Date)).FirstOrDefault(); }
        }

        /// <summary>From Start to End; setting it moves the activity to the start's day.</summary>
        public Zeitraum Period
        {
            get { return new Zeitraum(Start, End); }
            set
            {
                Datum = value.Start.Date;
                VonZeit = value.Start;
                BisZeit = value.End;
            }
        }

        /// <summary>The unlocked cast entries, loaded on first use; null makes the next use load them again.</summary>
        public ts_DataBesetzungData_C Cast
        {
            get { return m_cast ?? (m_cast = new ts_DataBesetzungData_C(Connection, new CastFilter { Activity = this })); }
            set { m_cast = value; }
        }

        /// <summary>Inserts a new activity (with the next free number) or updates the row.</summary>
        public void Save()
        {
            Touch();
            object[] values = { Datum, VonZeit, BisZeit, AuffTNr, Snr, ZrNr, BemerkungOnly, LastModified, UserModified.UserName, AuffNr };
            if (AuffNr == 0)
            {
                AuffNr = Convert.ToInt32(Connection.ExecuteScalar(
                    "INSERT INTO Auff (AuffNr, Datum, VonZeit, BisZeit, AuffTNr, Snr, ZrNr, Bemerkung, LastModified, UserModified) " +
                    "SELECT COALESCE(MAX(AuffNr), 0) + 1, @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8 FROM Auff; SELECT MAX(AuffNr) FROM Auff", values.Take(values.Length - 1).ToArray()));
            }
            else
            {
                Connection.ExecuteNonQuery("UPDATE Auff SET Datum = @p0, VonZeit = @p1, BisZeit = @p2, AuffTNr = @p3, Snr = @p4, ZrNr = @p5, Bemerkung = @p6, LastModified = @p7, UserModified = @p8 WHERE AuffNr = @p9", values);
            }
        }

        /// <summary>Deletes the activity with its cast, details, press text, subscriptions and scenes.</summary>
        public void Delete()
        {
            foreach (string table in new[] { "Besetzung", "AuffDetails", "Pressetext", "Abo_Auff", "ActivityScene", "Auff" })
            {
                Connection.ExecuteNonQuery("DELETE FROM " + table + " WHERE AuffNr = @p0", AuffNr);
            }
            IsDeleted = true;
        }

        /// <summary>The start, type and title, e.g. "09.05.2032 19:30 Vorstellung Tosca".</summary>
        public override string ToString()
        {
            return string.Join(" ", new[] { Start.ToString("g"), AuffTyp == null ? null : AuffTyp.Name, Bemerkung }.Where(t => !string.IsNullOrEmpty(t)));
        }
    }
}
