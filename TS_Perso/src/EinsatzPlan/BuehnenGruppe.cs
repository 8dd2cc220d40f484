/*
 * Holds one stage, or a non-empty set of stages, together with a display caption and a visibility
 * flag. IsGroup is true only when more than one stage is held. Until a non-empty caption is set,
 * Caption falls back to a shared resource text for groups, or to the single stage's DisplayValue.
 */
using System;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.EinsatzPlan {
    public class BuehnenGruppe {
        private readonly ts_DataBuehne[] m_buehnen;
        private string m_caption = String.Empty;

        public BuehnenGruppe(ts_DataBuehne buehne, bool visible) {
            if (buehne == null)
            { throw new ArgumentNullException("buehne"); }

            // Wraps the single stage in a one-element array, so the indexer and NumBuehnen work as
            // they do for the array form.
            m_buehnen = new ts_DataBuehne[] { buehne };

            IsGroup = false;
            IsVisible = visible;
        }

        public BuehnenGruppe(ts_DataBuehne[] buehnen, bool visible) {
            Requires.NotNull(buehnen, "buehnen");
            if (buehnen.Length <= 0)
            { throw new ArgumentOutOfRangeException("buehnen.Length"); }

            // Keeps the caller's array itself, so later changes to that array show through the
            // indexer.
            m_buehnen = buehnen;

            // A one-element array counts as a single stage, the same as with the other
            // constructor.
            IsGroup = buehnen.Length > 1;
            IsVisible = visible;
        }

        public bool IsGroup { get; private set; }

        public int NumBuehnen { get { return m_buehnen.Length; } }

        public ts_DataBuehne this[int index] {
            get {
                if (index < 0 || index >= m_buehnen.Length)
                { throw new ArgumentOutOfRangeException("index"); }

                return m_buehnen[index];
            }
        }

        public bool IsVisible { get; set; }

        public string Caption {
            get {
                // Setting the caption to null or an empty string brings this fallback back.
                if (String.IsNullOrEmpty(m_caption))
                { return IsGroup ? Resources.BuehnenGruppe_GroupedStages_Caption : m_buehnen[0].DisplayValue;}
                else
                { return m_caption;}
            }
            set { m_caption = value; }
        }
    }
}
