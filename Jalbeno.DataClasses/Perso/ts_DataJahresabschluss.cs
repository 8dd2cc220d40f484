/*
 * Maps one year-closing row of a department. The record constructor reads the columns in
 * SelectSql's order, and Save inserts or updates depending on whether the key is still 0; a second
 * overload throws for callers that do not handle the message. The covered months are stored as
 * separate year and month columns and exposed as yyyyMM numbers, as YearMonth values and as a
 * PeriodMonth. Department and closing type are resolved by key through the basic-data cache and
 * ts_DataYearCloseType_C.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table Jahresabschluss: the year closing of a department for a kind (the months it covers and whether it is done).</summary>
    public partial class ts_DataJahresabschluss : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.JahresabschlussID, t.DienstplanArtenID, t.YearCloseTypeId, t.VonJahr, t.VonMonat, t.BisJahr, t.BisMonat, t.Abgeschlossen, t.LastModified, t.UserModified FROM Jahresabschluss t";

        internal ts_DataJahresabschluss(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataJahresabschluss(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            JahresabschlussID = Field<int>(record, 0);
            DienstplanArtenID = Field<int>(record, 1);
            YearCloseTypeId = Field<int>(record, 2);
            VonJahr = Field<int>(record, 3);
            VonMonat = Field<int>(record, 4);
            BisJahr = Field<int>(record, 5);
            BisMonat = Field<int>(record, 6);
            Abgeschlossen = Field<bool>(record, 7);
        }

        public override int Value
        {
            get { return JahresabschlussID; }
        }

        public int JahresabschlussID { get; internal set; }

        public int DienstplanArtenID { get; set; }

        public int YearCloseTypeId { get; set; }

        internal int VonJahr { get; set; }

        internal int VonMonat { get; set; }

        internal int BisJahr { get; set; }

        internal int BisMonat { get; set; }

        public bool Abgeschlossen { get; set; }

        /// <summary>
        /// A second spelling of DienstplanArtenID that reads and writes the same value.
        /// </summary>
        public int DienstplanArtenId
        {
            get { return DienstplanArtenID; }
            set { DienstplanArtenID = value; }
        }

        /// <summary>The first month of the close as yyyyMM.</summary>
        public int VonJahrMonat
        {
            // Year 2023 and month 7 give 202307, and the setter splits the number back with / 100
            // and % 100.
            get { return VonJahr * 100 + VonMonat; }
            set { VonJahr = value / 100; VonMonat = value % 100; }
        }

        /// <summary>The last month of the close as yyyyMM.</summary>
        public int BisJahrMonat
        {
            get { return BisJahr * 100 + BisMonat; }
            set { BisJahr = value / 100; BisMonat = value % 100; }
        }

        /// <summary>True until the row is saved.</summary>
        public bool IsNew
        {
            // The database assigns the key on insert, so 0 marks a row that is not yet stored, and
            // Save uses this to choose the statement.
            get { return JahresabschlussID == 0; }
        }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                // Called before either statement and before LastModified and UserModified are read
                // as parameters.
                Touch();
                if (IsNew)
                {
                    // The new key is read back in the same batch as the largest JahresabschlussID
                    // in the table. The argument order must match @p0 to @p8.
                    JahresabschlussID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO Jahresabschluss (DienstplanArtenID, YearCloseTypeId, VonJahr, VonMonat, BisJahr, BisMonat, Abgeschlossen, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8); SELECT MAX(JahresabschlussID) FROM Jahresabschluss",
                        DienstplanArtenID, YearCloseTypeId, VonJahr, VonMonat, BisJahr, BisMonat, Abgeschlossen, LastModified, UserModified.UserName));
                }
                else
                {
                    // Same column order as the insert, with the key as the last parameter, @p9.
                    Connection.ExecuteNonQuery("UPDATE Jahresabschluss SET DienstplanArtenID = @p0, YearCloseTypeId = @p1, VonJahr = @p2, VonMonat = @p3, BisJahr = @p4, BisMonat = @p5, Abgeschlossen = @p6, LastModified = @p7, UserModified = @p8 WHERE JahresabschlussID = @p9",
                        DienstplanArtenID, YearCloseTypeId, VonJahr, VonMonat, BisJahr, BisMonat, Abgeschlossen, LastModified, UserModified.UserName, JahresabschlussID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                // Only database errors become a false result; other exceptions reach the caller.
                error = ex.Message;
                return false;
            }
        }

        public void Delete()
        {
            Connection.ExecuteNonQuery("DELETE FROM Jahresabschluss WHERE JahresabschlussID = @p0", JahresabschlussID);
        }

        public YearMonth VonYearMonth
        {
            get { return new YearMonth(VonJahr, VonMonat); }
            set { VonJahr = value.Year; VonMonat = value.Month; }
        }

        public YearMonth BisYearMonth
        {
            get { return new YearMonth(BisJahr, BisMonat); }
            set { BisJahr = value.Year; BisMonat = value.Month; }
        }

        public PeriodMonth PeriodMonth
        {
            get { return new PeriodMonth(VonYearMonth, BisYearMonth); }
        }

        public ts_DataDienstplanArten DienstplanArt
        {
            // Searched by key in the cached departments on every read; the setter stores 0 for
            // null.
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(ts_BasicData.DienstplanArten, DienstplanArtenID); }
            set { DienstplanArtenID = value == null ? 0 : value.DienstplanArtenID; }
        }

        public ts_DataYearCloseType YearCloseType
        {
            // Resolved by key on every read; the setter stores 0 for null.
            get { return ts_DataYearCloseType_C.Get(YearCloseTypeId); }
            set { YearCloseTypeId = value == null ? 0 : value.YearCloseTypeId; }
        }

        /// <summary>
        /// A database error becomes an InvalidOperationException that carries the message.
        /// </summary>
        public void Save()
        {
            string error;
            if (!Save(out error))
                throw new InvalidOperationException(error);
        }

        public override string ToString()
        {
            // Shows only the first month, with the month padded to two digits, so year 2024 and
            // month 3 give 2024/03.
            return VonJahr + "/" + VonMonat.ToString("00");
        }
    }
}
