using System;
using System.Data;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>One row of the table PlanLayout: the layout text (Inhalt) of a plan column.</summary>
    public class ts_DataPlanLayout : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.LayoutID, t.ColumnID, t.Inhalt, t.ContentFormat, t.CharsNotContentAddicted, t.LastModified, t.UserModified FROM PlanLayout t";

        internal ts_DataPlanLayout(TsDBA connection) : base(connection)
        {
            ContentFormat = "[value]";
        }

        internal ts_DataPlanLayout(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            LayoutID = Field<int>(record, 0);
            ColumnID = Field<int>(record, 1);
            Inhalt = Field<string>(record, 2);
            ContentFormat = Field<string>(record, 3);
            CharsNotContentAddicted = Field<bool>(record, 4);
        }

        public override int Value
        {
            get { return LayoutID; }
        }

        internal int LayoutID { get; private set; }

        public int ColumnID { get; set; }

        public string Inhalt { get; set; }

        /// <summary>The path of the field the layout shows (its content, <see cref="Inhalt"/>).</summary>
        public string ContentPath
        {
            get { return Inhalt; }
            set { Inhalt = value; }
        }

        /// <summary>The text the value is put into at "[value]" (a new layout shows the value alone).</summary>
        public string ContentFormat { get; set; }

        /// <summary>Whether the text of ContentFormat is kept when the value is empty.</summary>
        public bool CharsNotContentAddicted { get; set; }

        /// <summary>The settings of the field's converter (not stored: no part sets them).</summary>
        public object ConverterSettings { get; set; }

        /// <summary>The font of the layout (not stored: no part sets it).</summary>
        public Jalbeno.Framework.FontInfo FontInfo { get; set; }

        /// <summary>The conditional formats of the layout (as the condition serializer writes them; not stored).</summary>
        public string Condition { get; set; }

        /// <summary>The settings of the layout (not stored: no part sets them).</summary>
        public object Settings { get; set; }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                Touch();
                if (LayoutID == 0)
                {
                    LayoutID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO PlanLayout (ColumnID, Inhalt, ContentFormat, CharsNotContentAddicted, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5); SELECT MAX(LayoutID) FROM PlanLayout",
                        ColumnID, Inhalt, ContentFormat, CharsNotContentAddicted, LastModified, UserModified.UserName));
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE PlanLayout SET ColumnID = @p0, Inhalt = @p1, ContentFormat = @p2, CharsNotContentAddicted = @p3, LastModified = @p4, UserModified = @p5 WHERE LayoutID = @p6",
                        ColumnID, Inhalt, ContentFormat, CharsNotContentAddicted, LastModified, UserModified.UserName, LayoutID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                error = ex.Message;
                return false;
            }
        }
    }
}
