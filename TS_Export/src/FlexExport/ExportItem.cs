/*
 * Describes one export column as a chain of reflected properties over ts_DataClass objects, and
 * reads that column's values from the data. getExportItem turns a dotted path into linked items,
 * each pointing to its ParentExportItem, and returns the deepest one. The root item holds only the
 * element type of the data array. GetFieldData then works through that chain via GetValue: at each
 * level it reads the property from every object found at the level above and flattens any arrays.
 * It formats all the values it finds into one text separated by line breaks. Equality and hashing
 * use the full dotted property path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.FlexExport
{
    public class ExportItem : ICloneable
    {
        private string m_columnName = string.Empty;
        private string m_propertyName = string.Empty;
        /// <summary>
        /// ItemMember returns this same list, which is never replaced. Clone shares it with the
        /// copy.
        /// </summary>
        private readonly List<ExportItem> m_itemMember = new List<ExportItem>();

        /// <summary>
        /// The first path segment only marks the root, and its text is not looked up. Each further
        /// segment is resolved as a property of the current item's Type. A segment with no such
        /// property is skipped, and the next one is looked up on the same type. Example: for X.A.B,
        /// where A is a property of the data class and B a property of A's type, the result is the
        /// item for B. Its parent is A, and A's parent is the root. An empty path returns null.
        /// </summary>
        public static ExportItem getExportItem(string propertyPath, ts_DataClass[] exportData)
        {
            if (propertyPath.Length <= 0) return null;
            string[] propertyNames = propertyPath.Split('.');
            var ei = new ExportItem();
            for (int i = 0; i < propertyNames.Length; i++)
            {
                if (i == 0)
                {
                    // For an array, the root type is the element type of the actual array
                    // instance, which may be a class derived from ts_DataClass.
                    if (exportData.GetType().BaseType == typeof(Array))
                        ei.Type = exportData.GetType().UnderlyingSystemType.GetElementType();
                    else
                        ei.Type = exportData.GetType();
                }
                else
                {
                    PropertyInfo pi = ei.Type.GetProperty(propertyNames[i]);
                    if (pi != null)
                    {
                        var ei2 = new ExportItem { PropertyName = pi.Name };

                        // The column name is set only by an export-enabled Berichtsausgabe
                        // attribute, using its PublishedName unless that is empty. Otherwise
                        // Spaltenname falls back to the property name.
                        foreach (Attribute attr in pi.GetCustomAttributes(true))
                            if (attr is BerichtsausgabeAttribute && ((BerichtsausgabeAttribute)attr).Exportausgabe)
                                ei2.Spaltenname = ((BerichtsausgabeAttribute)attr).PublishedName != string.Empty ? ((BerichtsausgabeAttribute)attr).PublishedName : pi.Name;

                        // Arrays of data classes are reduced to their element type, so the next
                        // segment is looked up on the element class.
                        if (pi.PropertyType.BaseType == typeof(ts_DataClass))
                            ei2.Type = pi.PropertyType;
                        else if (pi.PropertyType.BaseType == typeof(Array) && pi.PropertyType.UnderlyingSystemType.GetElementType().BaseType == typeof(ts_DataClass))
                            ei2.Type = pi.PropertyType.UnderlyingSystemType.GetElementType();
                        else
                            ei2.Type = pi.PropertyType;
                        ei2.ParentExportItem = ei;

                        ei = ei2;
                    }
                }
            }
            return ei;
        }

        public override string ToString()
        {
            if (ParentExportItem != null)
                return ts_String.Add(ParentExportItem.ToString(), Spaltenname, ".");
            else
                return Spaltenname;
        }

        public Type Type { get; set; }

        public List<ExportItem> ItemMember
        {
            get { return m_itemMember; }
        }

        public ExportItem ParentExportItem { get; set; }

        public string Spaltenname
        {
            // An explicit column name wins. An empty one falls back to PropertyName.
            get { return (m_columnName.Length > 0) ? (m_columnName) : (PropertyName); }
            set { m_columnName = value; }
        }

        public string FullColumnName
        {
            get
            {
                // The column names of all ancestors are joined with an empty separator, whereas
                // ToString and FullPropertyName use a dot.
                if (ParentExportItem != null)
                    return ts_String.Add(ParentExportItem.FullColumnName, Spaltenname, "");
                else
                    return Spaltenname;
            }
        }

        public string PropertyName
        {
            get { return m_propertyName; }
            set { m_propertyName = value; }
        }

        public string FullPropertyName
        {
            get
            {
                if (ParentExportItem != null)
                    return ts_String.Add(ParentExportItem.FullPropertyName, PropertyName, ".");
                else
                    return PropertyName;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is ExportItem))
                return false;

            var ei = (ExportItem)obj;

            // Two items are equal when their full property paths match, even if their column names
            // or types differ. GetHashCode uses the same path, so equal items also hash alike.
            return (FullPropertyName.Equals(ei.FullPropertyName));
        }

        public override int GetHashCode()
        {
            return FullPropertyName.GetHashCode();
        }

        public bool IsArray
        {
            get { return (Type != null) && (Type.BaseType == typeof(Array)); }
        }

        public bool IsDataClass
        {
            get
            {
                if (Type == null)
                    return false;

                return IsArray ?
                    (Type.UnderlyingSystemType.BaseType == typeof(ts_DataClass)) :
                    (Type.BaseType == typeof(ts_DataClass));
            }
        }

        /// <summary>
        /// GetValue returns all values of this column across every data object, and each value
        /// becomes one line. Nullable dates are unwrapped first. Dates in year 1899 or 1900 print
        /// only the short time. Dates with a nonzero hour or minute print date and time, and all
        /// other dates print only the short date. A null value adds no text but still gets its
        /// separator. Example: values a and b give a, NewLine, b.
        /// </summary>
        public string GetFieldData(object baseData)   //bekommt wird DataClass-Array übergeben
        {
            string liste = string.Empty;              //liste enthält String of change wird im foreach für jedes Feld neu besetzt
            object valueObject = GetValue(baseData);  //value holt sich den Wert zu spezifen DataClass-Arra

            object[] array;

            if (valueObject is Array)
                array = (object[])valueObject;    //array wird besetzt mit Wert (value wird nach object[]) gecasted
            else
                array = new object[] { valueObject };

            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] is DateTime?)  // erkennt nullable-DateTime
                {
                    var dt = (DateTime?)array[i];
                    if (dt.HasValue)
                        array[i] = ((DateTime?)array[i]).Value;
                }

                if (array[i] is DateTime)
                {
                    var date = (DateTime)array[i];
                    if (date.Year == 1900 || date.Year == 1899)
                        //DateTimes sind beim ersten Laden immer 1899,12,30
                        liste += date.ToShortTimeString();
                    else if (date.Hour != 0 || date.Minute != 0)
                        liste += date.ToString();
                    else
                        liste += date.ToShortDateString();
                }
                else
                {
                    if (array[i] != null)
                        liste += array[i].ToString();
                }

                // A value whose text already holds a line break after its first character is
                // followed by a blank line, so multi-line entries stay apart.
                if (i < array.Length - 1)
                    if (array[i] != null && array[i].ToString().LastIndexOf(Environment.NewLine) > 0)
                        liste += Environment.NewLine + Environment.NewLine;
                    else
                        liste += Environment.NewLine;
            }
            return liste;
        }

        //bekommt wird ts_DataClass[] beim 1. mal (erster ExportItem) übergeben danach eine einzelne Dataclass
        private object GetValue(object baseData)
        {
            // Items directly under the root read PropertyName from each object of baseData. Deeper
            // items first get all values of their parent item by recursion, then read PropertyName
            // from each non-null one. All array values are flattened into this one list. The root
            // itself returns an empty array.
            var arr_value = new ArrayList(); //Liste enthält Wert der Properties der baseData angibt
            if (ParentExportItem != null && ParentExportItem.ParentExportItem == null) //wenn es sich um kein Child-Element handelt
            {
                object[] baseDates;

                if (baseData is Array)
                    baseDates = (object[])baseData;
                else
                    baseDates = new[] { baseData };

                for (int i = 0; i < baseDates.Length; i++)
                {
                    PropertyInfo propertyInfo = baseDates[i].GetType().GetProperty(PropertyName);
                    if (propertyInfo != null)
                    {
                        object value_object = propertyInfo.GetValue(baseDates[i], null);
                        // At this level the copy through ArrayList boxes the elements, so arrays
                        // of value types such as int[] also become object[].
                        object[] value_array;
                        if (value_object is Array)
                            value_array = new ArrayList((Array)value_object).ToArray();    //value_array wird besetzt mit Wert (value wird nach object[] kopiert)
                        else
                            value_array = new[] { value_object };

                        foreach (var item in value_array)
                            arr_value.Add(item);
                    }
                }
            }
            else if (ParentExportItem != null && ParentExportItem.ParentExportItem != null) //handelt es sich um ein Child-Element
            {
                var parents = (object[])ParentExportItem.GetValue(baseData);

                foreach (var parent in parents)
                {
                    if (parent != null)
                    {
                        PropertyInfo propertyInfo = parent.GetType().GetProperty(PropertyName);
                        if (propertyInfo != null)
                        {
                            try
                            {
                                object value_object = propertyInfo.GetValue(parent, null);
                                object[] value_array;
                                if (value_object is Array)
                                    value_array = (object[])value_object;
                                else
                                    value_array = new[] { value_object };
                                foreach (var item in value_array)
                                    arr_value.Add(item);
                            }
                            catch (Exception)
                            {
                                //Wenn eine Exportspalte nicht im Datenmodel enthalten ist wird diese übersprungen
                            }
                        }
                    }
                }
            }

            return arr_value.ToArray(); //Wert wird von arr_value als Array zurückgegeben
        }

        public object Clone()
        {
            // MemberwiseClone is shallow: the copy shares ItemMember, ParentExportItem and Type
            // with the original.
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
