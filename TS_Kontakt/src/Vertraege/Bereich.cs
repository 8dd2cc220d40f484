/*
 * Pairs an optional module with a group box and a display label, runs named actions stored for the
 * area, and compares areas by module alone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.DataClasses;

namespace Jalbeno.Kontakt.Vertraege
{
    internal struct Bereich
    {
        public Bereich(ts_Module? modul, GroupBox box)
            : this()
        {
            this.Modul = modul;
            // A null module stands for all modules, so the label comes from the resource string
            // rather than from the module's converted name.
            this.Beschreibung = modul.HasValue ? modul.ConvertToString() : Properties.Resources.Bereich_All;
            this.Box = box;
        }

        public ts_Module? Modul { get; private set; }
        public string Beschreibung { get; private set; }
        public GroupBox Box { get; private set; }
        public Dictionary<string, Action> Actions { get; set; }

        public void DoAction(string key)
        {
            Action action;
            // A missing dictionary or an unknown key does nothing rather than throwing.
            if (this.Actions == null || !this.Actions.TryGetValue(key, out action)) { return; }

            var handler = action;
            if (handler != null) { handler(); }
        }

        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (this.GetType() != obj.GetType()) { return false; }

            var other = (Bereich)obj;
            // Only Modul decides equality, matching GetHashCode, so areas with different boxes or
            // actions are equal. Two null modules also compare equal.
            if (!this.Modul.Equals(other.Modul)) { return false; }

            return true;
        }

        public override int GetHashCode()
        {
            return this.Modul.GetHashCode();
        }
    }
}
