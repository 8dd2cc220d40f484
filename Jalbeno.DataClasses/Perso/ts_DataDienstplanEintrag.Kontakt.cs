using System;
using System.Collections.Generic;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanEintrag
    {
        /// <summary>Whether the entry is locked (its month is closed).</summary>
        public bool IsLocked
        {
            get
            {
                ts_DataDienstplanArten department = Vertrag == null || Vertrag.ContractPerso == null || Vertrag.ContractPerso.Arbeitsbereich == null ? null : Vertrag.ContractPerso.Arbeitsbereich.DienstplanArten;
                return department != null && Datum.Date <= department.MonthClosedUntil.Date;
            }
        }

        /// <summary>Deletes the entry, also when its month is closed; false when it was not stored.</summary>
        public bool ForcedDelete()
        {
            return Delete();
        }

        /// <summary>The shift of the entry: the working time on its day (none for an empty entry).</summary>
        public IEnumerable<WorkShift> GetWorkShifts()
        {
            if (IsEmpty || Minutes <= 0)
                yield break;
            yield return new WorkShift(this, Datum, Datum.AddMinutes(Minutes), DienstplaneintragArt == null ? string.Empty : DienstplaneintragArt.ToString());
        }
    }
}
