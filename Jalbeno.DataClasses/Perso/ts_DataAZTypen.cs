using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Interfaces;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table AZTypen: a shift or absence type of the duty roster, booked to a time account, with its default times, colours and print name.</summary>
    public partial class ts_DataAZTypen : ts_DataClass, Interfaces.IAbsentStatus
    {
        internal const string SelectSql = "SELECT t.AZTNr, t.Name, t.KurzBez, t.PrintName, t.ZeitKtoNr, t.IsAbsend, t.ShowInDienstplanArtenID, t.DPGruppenID, t.Von, t.Bis, t.NoPauseDefault, t.AztBemerkung, t.BackColorArgb, t.ForeColorArgb, t.UrlCalc1, t.UrlCalc2, t.Sort, t.LastModified, t.UserModified FROM AZTypen t";

        internal ts_DataAZTypen(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataAZTypen(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AZTNr = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            KurzBez = Field<string>(record, 2);
            PrintName = Field<string>(record, 3);
            ZeitKtoNr = Field<int?>(record, 4);
            IsAbsend = Field<bool>(record, 5);
            ShowInDienstplanArtenID = Field<int?>(record, 6);
            DPGruppenID = Field<int>(record, 7);
            Von = Field<DateTime?>(record, 8);
            Bis = Field<DateTime?>(record, 9);
            NoPauseDefault = Field<bool>(record, 10);
            AztBemerkung = Field<string>(record, 11);
            BackColorArgb = Field<int>(record, 12);
            ForeColorArgb = Field<int>(record, 13);
            UrlCalc1 = Field<bool>(record, 14);
            UrlCalc2 = Field<bool>(record, 15);
            Sort = Field<int>(record, 16);
        }

        public override int Value
        {
            get { return AZTNr; }
        }

        public int AZTNr { get; internal set; }

        public string Name { get; internal set; }

        public string KurzBez { get; internal set; }

        public string PrintName { get; internal set; }

        public int? ZeitKtoNr { get; internal set; }

        /// <summary>An absence (leave, sick, free ...) rather than a shift.</summary>
        public bool IsAbsend { get; internal set; }

        /// <summary>The department the type is offered in (none: all, or by DPGruppenID).</summary>
        public int? ShowInDienstplanArtenID { get; internal set; }

        public int DPGruppenID { get; internal set; }

        /// <summary>The default start time (the date part is ignored).</summary>
        public DateTime? Von { get; internal set; }

        /// <summary>The default end time; before Von it ends on the next day.</summary>
        public DateTime? Bis { get; internal set; }

        public bool NoPauseDefault { get; internal set; }

        public string AztBemerkung { get; internal set; }

        internal int BackColorArgb { get; set; }

        internal int ForeColorArgb { get; set; }

        /// <summary>Counts for the leave calculation (first kind).</summary>
        public bool UrlCalc1 { get; internal set; }

        /// <summary>Counts for the leave calculation (second kind).</summary>
        public bool UrlCalc2 { get; internal set; }

        public int Sort { get; internal set; }

        public ts_DataZeitkonten TimeAccount
        {
            get { return ZeitKtoNr == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, ZeitKtoNr.Value); }
        }

        /// <summary>The print name, or the name when there is none.</summary>
        public string PrintNameOrName
        {
            get { return string.IsNullOrEmpty(PrintName) ? Name : PrintName; }
        }

        public Color BackColor
        {
            get { return BackColorArgb == 0 ? Color.Empty : Color.FromArgb(BackColorArgb); }
        }

        public Color ForeColor
        {
            get { return ForeColorArgb == 0 ? Color.Empty : Color.FromArgb(ForeColorArgb); }
        }

        public Color BackColorDisplay
        {
            get { return BackColor; }
        }

        public Color ForeColorDisplay
        {
            get { return ForeColor; }
        }

        public Color BackColorPrint
        {
            get { return BackColor; }
        }

        /// <summary>The type has default times (a shift of working time).</summary>
        public bool IsWorkingHour
        {
            get { return Von != null && Bis != null; }
        }

        /// <summary>
        /// A template with one work time (start and end both given): true with its times; a template
        /// without times (an absence or a blank) gives false and null times.
        /// </summary>
        public bool IsSingleArbeitszeit(out DateTime? von, out DateTime? bis)
        {
            von = Von;
            bis = Bis;
            if (Von.HasValue && Bis.HasValue)
                return true;
            von = null;
            bis = null;
            return false;
        }

        /// <summary>The code of the template in exports: the short name, else the name.</summary>
        public string GetExportName()
        {
            return string.IsNullOrEmpty(KurzBez) ? Name : KurzBez;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
