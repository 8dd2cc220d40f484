/*
 * Counts how many shifts start in each of four shift bands (early, day, late and night) for one
 * work area on one day. The counts are plain settable properties; the indexer and GetNum/SetNum
 * map a Schicht value to the matching property, and Summe adds all four.
 */
using System;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;

namespace Jalbeno.Perso.EinsatzPlan
{
    public class Schichtanwesenheit
    {
        /// <summary>
        /// The area is checked with Requires.NotNull before it is stored; Tag keeps the DateTime as
        /// passed, so any time part stays.
        /// </summary>
        public Schichtanwesenheit(ts_DataArbeitsbereich arbeitsbereich, DateTime tag) : base()
        {
            Requires.NotNull(arbeitsbereich, "arbeitsbereich");
            this.Arbeitsbereich = arbeitsbereich;
            this.Tag = tag;
        }

        public int NumFrueh
        {
            get;
            set;
        }

        public int NumTag
        {
            get;
            set;
        }

        public int NumSpaet
        {
            get;
            set;
        }

        public int NumNacht
        {
            get;
            set;
        }

        /// <summary>
        /// Recomputed on each read; for example 2 early, 1 day, 0 late and 3 night shifts give 6.
        /// </summary>
        public int Summe
        {
            get
            {
                return this.NumFrueh + this.NumTag + this.NumSpaet + this.NumNacht;
            }
        }

        /// <summary>
        /// Reads and writes go through GetNum and SetNum, so a cast Schicht value outside 0 to 3
        /// reads as 0 and a write to it changes nothing.
        /// </summary>
        public int this[Schicht schicht]
        {
            get
            {
                return GetNum(schicht);
            }
            set
            {
                SetNum(schicht, value);
            }
        }

        public ts_DataArbeitsbereich Arbeitsbereich
        {
            get;
            private set;
        }

        public DateTime Tag
        {
            get;
            private set;
        }

        public int GetNum(Schicht schicht)
        {
            switch (schicht)
            {
                case Schicht.Frueh:
                    return this.NumFrueh;

                case Schicht.Tag:
                    return this.NumTag;

                case Schicht.Spaet:
                    return this.NumSpaet;

                case Schicht.Nacht:
                    return this.NumNacht;

                default:
                    return 0;
            }
        }

        public void SetNum(Schicht schicht, int value)
        {
            switch (schicht)
            {
                case Schicht.Frueh:
                    NumFrueh = value;
                    break;

                case Schicht.Tag:
                    NumTag = value;
                    break;

                case Schicht.Spaet:
                    NumSpaet = value;
                    break;

                case Schicht.Nacht:
                    NumNacht = value;
                    break;

            }
        }

        public enum Schicht
        {
            Frueh = 0,
            Tag = 1,
            Spaet = 2,
            Nacht = 3,
        }
    }
}
