/*
 * Static helpers turn record values into CSV cell text and build the column metadata for CSV
 * exports. Missing values (a null user, a null nullable value, or a DateTime equal to its default)
 * become empty strings instead of throwing or printing a placeholder date. Line breaks in free
 * text are escaped, booleans become "1"/"0", and dates use fixed invariant patterns. The column
 * factories attach localized header names, which are read by reflection from a resource class's
 * static ResourceManager. That resource class is named either on a property's DisplayAttribute or
 * on a type's MasterDataTypeInfoAttribute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Common.Logging;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Export.FlexExport;
using Jalbeno.Framework;
using Jalbeno.Framework.Csv.MetaData;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.Csv
{

    public static class ExportHelper
    {
        /// <summary>
        /// A null user yields an empty cell rather than a NullReferenceException from the property
        /// access.
        /// </summary>
        public static string GetUserName(this ts_DataUser user)
        {
          if (user == null)
          {
            return string.Empty;
          }

          return user.UserName;
        }

        /// <summary>
        /// DateTime's default value (0001-01-01 00:00) stands for "no date" and gives an empty
        /// cell. Any other value is written as four-digit year, month and day joined by hyphens,
        /// whatever the current culture.
        /// </summary>
        public static string GetInvariantLongDate(this DateTime date)
        {
          if (date == default(DateTime))
          {
            return string.Empty;
          }

          return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes 24-hour hours and minutes. Only the exact default DateTime is blank, so midnight
        /// on any real date still prints "00:00".
        /// </summary>
        public static string GetTime(this DateTime date)
        {
          if (date == default(DateTime))
          {
            return string.Empty;
          }

          return date.ToString("HH:mm", CultureInfo.InvariantCulture);
        }

        public static string ConvertBoolToString(this bool value)
        {
          return value ? "1" : "0";
        }

        /// <summary>
        /// The nullable overload returns object and delegates to the non-nullable overload, so both
        /// null and the default DateTime give an empty string.
        /// </summary>
        public static object GetInvariantLongDate(this DateTime? date)
        {
          if (date != null)
          {
            return ExportHelper.GetInvariantLongDate(date.Value);
          }

          return string.Empty;
        }

        /// <summary>
        /// A null value gives an empty string. Otherwise the parameterless ToString is used, so
        /// numeric formatting follows the current culture, not the invariant one.
        /// </summary>
        public static string GetStringValue<T>(this T? data) where T: struct
        {
                if (data != null)
                {
                    return data.Value.ToString();
                }
                else
                {
                    return string.Empty;
                }
        }

        public static string ConvertLineBreaks(this string text)
        {           
            // The text must not be null. "\r\n" is replaced first so that a Windows break becomes
            // a single escape and not two. For example, "a\r\nb\rc" becomes "a\nb\nc" with a
            // literal backslash and n.
            return text.Replace("\r\n", "\\n").Replace("\r", "\\n").Replace("\n", "\\n");
        }

        /// <summary>
        /// Exports without UTF-8 support get Encoding.Default. Otherwise the result is UTF-8, with
        /// a byte order mark unless the selected format explicitly opts out of one.
        /// </summary>
        public static Encoding GetFileEncoding(ts_DataPlanExport settings, CsvActivityExportBase export)
        {
            if (!export.SupportsUtf8)
            {
                return Encoding.Default;
            }

            ITS_ExportTyp[] exportFormats = export.SupportedExportFormats;

            // ExportFormat is 1-based into SupportedExportFormats. A value of 1 selects element 0,
            // while 0 or a value past the end falls back to UTF-8 with a byte order mark.
            int index = settings.ExportFormat - 1;
            if (exportFormats == null || index < 0 || index >= exportFormats.Length)
            {
                return Encoding.UTF8;
            }

            ICsvExportFileFormat exportFileFormat = exportFormats[index] as ICsvExportFileFormat;
            // Formats that are not ICsvExportFileFormat cannot state a preference, so they get the
            // same default as formats that ask for the byte order mark.
            if (exportFileFormat == null || exportFileFormat.UseByteOrderMark)
            {
                return Encoding.UTF8;
            }

            return new UTF8Encoding(false); // don't include a BOM to avoid reading issues
        }

        /// <summary>
        /// Returns the text of the person's first matching communication entry, or an empty string
        /// when there is no person, no entry list or no match.
        /// </summary>
        public static string GetCommunicationData(ts_DataBuehne data, ts_DataKomTyp.KomTyp communicationType, bool commercialOnly)
        {
            Requires.NotNull(data, "data");

            if (null == data.Person || null == data.Person.ComEntries)
            {
                return string.Empty;
            }

            // Entries are searched in list order, and secret entries are always skipped. With
            // commercialOnly false, commercial and non-commercial entries of the requested type
            // are equally accepted.
            ts_DataKom communication = data.Person.ComEntries.FirstOrDefault(com => com.PersKTyp.KTyp == communicationType && (!commercialOnly || com.PersKTyp.IsCommercial) && !com.IsSecret);

            if (communication != null)
            {
                return communication.Eintrag;
            }

            return string.Empty;
        }

        /// <summary>
        /// The property's DisplayAttribute.Name is used as a resource key and looked up once per
        /// culture in the ResourceManager of the attribute's ResourceType.
        /// </summary>
        public static LocalizedValue[] CreateLocalizedNamesForProperty<T>(System.Linq.Expressions.Expression<Func<T, object>> property, params CultureInfo[] cultures)
        {
            System.Linq.Expressions.MemberExpression memberExpression = property.Body as System.Linq.Expressions.MemberExpression;
            // A property of value type reaches the lambda boxed to object, so for a value-type
            // property the body is a Convert node around the member access.
            if (memberExpression == null)
            {
                // When property is a value type, an UnaryExpression wraps the MemberExpression
                System.Linq.Expressions.UnaryExpression unaryExpression = property.Body as System.Linq.Expressions.UnaryExpression;
                if (unaryExpression != null)
                {
                    memberExpression = unaryExpression.Operand as System.Linq.Expressions.MemberExpression;
                }
            }
            // Every failure path returns null, not an empty array, so callers receive null
            // LocalizedNames.
            if (memberExpression == null)
            {
                return null; // user doesn't use property expression
            }

            System.ComponentModel.DataAnnotations.DisplayAttribute displayAttribute = memberExpression.Member.GetCustomAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>();
            if (displayAttribute == null)
            {
                return null; // doesn't have the display attribute
            }

            if (displayAttribute.ResourceType == null)
            {
                return null;
            }

            // ResourceType must expose a public static ResourceManager property, as generated
            // resource classes do. Otherwise propertyInfo is null and the next line throws.
            System.Reflection.PropertyInfo propertyInfo = displayAttribute.ResourceType.GetProperty("ResourceManager", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            System.Resources.ResourceManager resourceManager = (System.Resources.ResourceManager)propertyInfo.GetGetMethod().Invoke(null, null);
            // Cultures without a translation are dropped, so the result can be shorter than the
            // cultures array. Each value is keyed by its two-letter language code, for example
            // "de" or "en".
            LocalizedValue[] localizedValues = cultures.Select(c => new LocalizedValue
                                       {
                                           Culture = c.TwoLetterISOLanguageName,
                                           Value = resourceManager.GetString(displayAttribute.Name, c)
                                       }).Where(v => !String.IsNullOrEmpty(v.Value)).ToArray();
            return localizedValues;
        }

        /// <summary>
        /// Reads the type's display-name resource key from its MasterDataTypeInfoAttribute and
        /// resolves it for each culture.
        /// </summary>
        public static LocalizedValue[] CreateLocalizedNamesForType(Type type, params CultureInfo[] cultures)
        {
            List<MasterDataTypeInfoAttribute> attributes = type.GetAttributes<MasterDataTypeInfoAttribute>().ToList();

            if (attributes.Count == 0)
            {
                return null; // doesn't have the resource attribute
            }

            MasterDataTypeInfoAttribute typeInfoAttribute;

            // When a type carries several attributes, the first one that applies to every module
            // (ShowInModule 0) or to the Dispo module wins. Otherwise the first attribute is
            // taken.
            if (attributes.Count > 1)
            {
                typeInfoAttribute = attributes.FirstOrDefault(a => a.ShowInModule == 0 || a.ShowInModule.IsFlaggedWith(ts_Module.Dispo));

                if (typeInfoAttribute == null)
                {
                    typeInfoAttribute = attributes[0];
                }
            }
            else
            {
                typeInfoAttribute = attributes[0];
            }

            if (typeInfoAttribute == null)
            {
                return null; // doesn't have the type info attribute
            }

            System.Resources.ResourceManager resourceManager = GetResourceManager(typeInfoAttribute);

            // Some resource strings hold several names separated by '|', and only the segment
            // before the first pipe is kept: "A|B" yields "A". A missing resource becomes an empty
            // string and is then filtered out.
            LocalizedValue[] localizedValues = cultures.Select(c => new LocalizedValue
                                    {
                                        Culture = c.TwoLetterISOLanguageName,
                                        // base types have display names seperated by |
                                        Value =
                                            (resourceManager.GetString(typeInfoAttribute.DisplayNameResourceName, c) ?? string.Empty).Split('|').FirstOrDefault()
                                    }).Where(v => !String.IsNullOrEmpty(v.Value)).ToArray();
            return localizedValues;
        }

        /// <summary>
        /// Same reflection lookup as for DisplayAttribute, so the attribute's ResourceType needs
        /// the same public static ResourceManager property.
        /// </summary>
        private static System.Resources.ResourceManager GetResourceManager(MasterDataTypeInfoAttribute masterDataTypeInfoAttribute)
        {
          System.Reflection.PropertyInfo propertyInfo = masterDataTypeInfoAttribute.ResourceType.GetProperty("ResourceManager", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
          System.Resources.ResourceManager resourceManager = (System.Resources.ResourceManager)propertyInfo.GetGetMethod().Invoke(null, null);
          return resourceManager;
        }

        /// <summary>
        /// "d" is the standard short-date pattern, which drops the time part.
        /// </summary>
        public static CsvColumn CreateDateCsvColumn<T>(string name, System.Linq.Expressions.Expression<Func<T, object>> propertyExpression, CultureInfo[] cultures)
        {
            return ExportHelper.CreateDateTimeCsvColumn(name, propertyExpression, cultures, "d");
        }

        public static CsvColumn CreateTimeCsvColumn<T>(string name, System.Linq.Expressions.Expression<Func<T, object>> propertyExpression, CultureInfo[] cultures)
        {
            // In TimeSpan custom formats the colon must be escaped with a backslash to appear
            // literally, so the column shows hours and minutes such as "09:30".
            CsvColumn result = new CsvColumn
            {
                Name = name,
                DataType = CsvDataType.TimeSpan,
                Format = @"hh\:mm",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty(propertyExpression, cultures)
            };
            return result;
        }

        /// <summary>
        /// The default "g" is the standard general pattern: short date plus short time.
        /// </summary>
        public static CsvColumn CreateDateTimeCsvColumn<T>(string name, System.Linq.Expressions.Expression<Func<T, object>> propertyExpression, CultureInfo[] cultures, string format = "g")
        {
            CsvColumn result = new CsvColumn
            {
                Name = name,
                DataType = CsvDataType.DateTime,
                Format = format,
                LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty(propertyExpression, cultures)
            };
            return result;
        }

        /// <summary>
        /// The header translations come from the UserNameModified property's display name, while
        /// the column itself is named "LastModifiedBy".
        /// </summary>
        public static CsvColumn CreateLastModifiedByCsvColumn(CultureInfo[] cultures)
        {
            return new CsvColumn
            {
                Name = "LastModifiedBy",
                DataType = CsvDataType.String,
                LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataClass>(d => d.UserNameModified, cultures)
            };
        }

        /// <summary>
        /// The modification timestamp is shown date-only because of the "d" format.
        /// </summary>
        public static CsvColumn CreateLastModifiedOnCsvColumn(CultureInfo[] cultures)
        {
            return CreateDateTimeCsvColumn<ts_DataClass>("LastModifiedOn", d => d.LastModifiedValue, cultures, "d");
        }

        /// <summary>
        /// Unlike the other name builders, this one returns one entry per culture, in the same
        /// order. An entry's Value stays null when the enum value has no localization for that
        /// culture.
        /// </summary>
        public static LocalizedValue[] CreateLocalizedNamesForEnumValue(ts_DataKomTyp.KomTyp komTyp, CultureInfo[] cultures)
        {
            var localizedValues = new LocalizedValue[cultures.Length];

            for (int i = 0; i < cultures.Length; i++)
            {
                localizedValues[i] = new LocalizedValue
                {
                    Value = ts_Tools.GetLocalizedEnumValues<ts_DataKomTyp.KomTyp>(cultures[i], komTyp).Select(v => v.Value).FirstOrDefault(),
                    Culture = cultures[i].TwoLetterISOLanguageName
                };
            }

            return localizedValues;
        }
    }
}
