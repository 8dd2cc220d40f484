using System;
using System.Globalization;
using System.Linq;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>
    /// A search condition: the field returnField (of the table DBTableName) compared by VGO ("like"
    /// with the wildcards % and _, "contains", "begins", "ends", "=", "&lt;&gt;", "&lt;", "&lt;=",
    /// "&gt;", "&gt;=") with wert; text is compared without regard to case. With SubSelectInField the
    /// condition selects SubSelectQueryField of DBTableName (with AdditionalWhereCondition) that
    /// SubSelectInField must be in. orCase are conditions of which one may hold instead (with op:
    /// which must hold as well); invers negates the condition. With isSQLExpression the field is an
    /// expression giving days as yyyyMMdd text, and a day is compared in that form.
    /// </summary>
    public struct lCase
    {
        public DataClass DataClass;
        public string returnField;
        public string DBTableName;
        public string VGO;
        public object wert;
        public lCase[] orCase;
        public string SubSelectInField;
        public string SubSelectQueryField;
        public string AdditionalWhereCondition;
        public bool op;
        public bool invers;
        public bool isSQLExpression;

        /// <summary>The SQL of the condition; with qualifyFields a field without table gets the condition's table.</summary>
        public string GetSqlWhere(bool qualifyFields)
        {
            string field = returnField ?? string.Empty;
            string table = string.IsNullOrEmpty(DBTableName) ? DefaultTable(DataClass) : DBTableName;
            if (qualifyFields && !field.Contains("."))
                field = table + "." + field.Trim();
            object value = isSQLExpression && wert is DateTime ? ((DateTime)wert).ToString("yyyyMMdd", CultureInfo.InvariantCulture) : wert;
            string condition = Compare(field, (VGO ?? "=").Trim().ToUpperInvariant(), value);
            if (!string.IsNullOrEmpty(SubSelectInField))
                condition = SubSelectInField + " IN (SELECT " + SubSelectQueryField + " FROM " + DBTableName + " WHERE " + condition + AdditionalWhereCondition + ")";
            else
                condition += AdditionalWhereCondition;
            if (orCase != null && orCase.Length > 0)
            {
                string join = op ? " AND " : " OR ";
                bool qualify = qualifyFields;
                condition = "(" + condition + string.Concat(orCase.Select(c => join + c.GetSqlWhere(qualify))) + ")";
            }
            return invers ? "NOT (" + condition + ")" : condition;
        }

        private static string DefaultTable(DataClass dataClass)
        {
            return dataClass == DataClass.ABPersAdresse ? "ABPersAdresse" : "PersH";
        }

        private static string Compare(string field, string op, object value)
        {
            switch (op)
            {
                case "LIKE":
                    return "UPPER(" + field + ") LIKE UPPER(" + Literal(value) + ")";
                case "CONTAINS":
                    return "UPPER(" + field + ") LIKE UPPER(" + Literal("%" + value + "%") + ")";
                case "BEGINS":
                case "STARTSWITH":
                    return "UPPER(" + field + ") LIKE UPPER(" + Literal(value + "%") + ")";
                case "ENDS":
                case "ENDSWITH":
                    return "UPPER(" + field + ") LIKE UPPER(" + Literal("%" + value) + ")";
                case "=":
                case "<>":
                case "<":
                case "<=":
                case ">":
                case ">=":
                    if (value == null)
                        return field + (op == "<>" ? " IS NOT NULL" : " IS NULL");
                    return field + " " + op + " " + Literal(value);
                default:
                    throw new ArgumentException("Unknown comparison: " + op);
            }
        }

        /// <summary>The value as an SQL literal (quotes in text doubled).</summary>
        private static string Literal(object value)
        {
            if (value == null)
                return "NULL";
            if (value is string)
                return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is DateTime)
                return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (value is bool)
                return (bool)value ? "TRUE" : "FALSE";
            if (value is Enum)
                return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            IFormattable number = value as IFormattable;
            if (number != null && (value is int || value is long || value is short || value is decimal || value is double || value is float))
                return number.ToString(null, CultureInfo.InvariantCulture);
            return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
        }
    }
}
