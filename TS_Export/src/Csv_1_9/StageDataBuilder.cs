/*
 * Turns stage records into CSV rows for stages.csv and describes that file for consumers.
 * InitializeFunctions pairs each column name with a lambda that reads one value from a
 * ts_DataBuehne record. GetMetaData builds a CsvFile that declares each column's data type,
 * localized captions and relations. The two lists are matched only by column name, so adding,
 * renaming or removing a column means editing both methods. Address-related columns read the first
 * address of the stage's linked Person and fall back to an empty string when that data is missing.
 */
namespace Jalbeno.Export.Csv_1_9 {
    using System;
    using Microsoft.Practices.Prism.Modularity;
    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Export.Csv;
    using Jalbeno.Framework.Csv.MetaData;

    /// <summary>
    /// Creates the records of this CSV file, which represents 
    /// the stages of the current organisation.
    /// </summary>
    public class StageDataBuilder : CsvDataBuilder<ts_DataBuehne>, ICsvMetaDataProvider {
        /// <summary>
        /// The file name to use to store the container and its meta data.
        /// </summary>
        public const string FileName = "stages.csv";
        /// <summary>
        /// The name of the column used as the identifier of this file.
        /// </summary>
        public const string IdentityColumnName = "StageId";

        /// <summary>
        /// Initializes functions resolving column values according to the current record.
        /// </summary>
        /// <returns>An array providing column name and value function tuples.</returns>
        protected override Tuple<string, Func<ts_DataBuehne, object>>[] InitializeFunctions() {
              // Every address-based column, including AddressName, repeats the guard that Person
              // is not null and has at least one address, so a stage without them yields empty
              // strings instead of throwing. For example, a stage whose Person has a name but an
              // empty Adressen list exports an empty AddressName, because Fullname is also guarded
              // by the address count. Street, Zip, City, Country and CareOf always read
              // Adressen[0]; any further addresses are ignored. Name goes through
              // ConvertLineBreaks before export. Homepage and Phone call GetCommunicationData with
              // different flags, false and true. LastModifiedOn and LastModifiedBy sit in the
              // middle of this list, while GetMetaData appends them at the end.
              return new[] {
                new Tuple<string, Func<ts_DataBuehne, object>> (IdentityColumnName, data => data.Nr),
                new Tuple<string, Func<ts_DataBuehne, object>> ("Name", data => data.Name.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataBuehne, object>> ("Sort", data => data.Sort),
                new Tuple<string, Func<ts_DataBuehne, object>> ("ExternalStageId", data => data.ExId),
                new Tuple<string, Func<ts_DataBuehne, object>> ("Seats", data => data.Plaeze),
                new Tuple<string, Func<ts_DataBuehne, object>> ("AddressName", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Fullname),
                new Tuple<string, Func<ts_DataBuehne, object>> ("Street", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Str),
                new Tuple<string, Func<ts_DataBuehne, object>> ("Zip", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Plz),
                new Tuple<string, Func<ts_DataBuehne, object>> ("City", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Ort),
                new Tuple<string, Func<ts_DataBuehne, object>> ("Country", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Land),
                new Tuple<string, Func<ts_DataBuehne, object>> ("Homepage", data => data.GetCommunicationData(ts_DataKomTyp.KomTyp.IST_HOMEPAGE, false)),
                new Tuple<string, Func<ts_DataBuehne, object>> ("Phone", data => data.GetCommunicationData(ts_DataKomTyp.KomTyp.IST_TELEFON, true)),
                new Tuple<string, Func<ts_DataBuehne, object>> ("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataBuehne, object>> ("LastModifiedBy", data => data.UserModified.GetUserName()),
                new Tuple<string, Func<ts_DataBuehne, object>> ("IsTourPerformanceStage", data => data.IsTourPerformanceStage.ConvertBoolToString()),
                new Tuple<string, Func<ts_DataBuehne, object>> ("CareOf", data => data.Person == null || data.Person.Adressen.Count == 0 ? string.Empty : data.Person.Adressen[0].Co),
            };
        }

        /// <summary>
        /// Gets the meta data for this export file.
        /// </summary>
        /// <param name="cultures">Localize the meta data to these cultures.</param>
        /// <returns>A file instance containing all necessary meta information.</returns>
        public CsvFile GetMetaData(params System.Globalization.CultureInfo[] cultures) {
            // DisplayFormat names the Name column, so that column must stay in both lists. The
            // file-level captions come from ts_DataBuehne_C, while most column captions come from
            // ts_DataBuehne, ts_DataPersonal or ts_DataAddress properties. The cultures array is
            // passed unchanged to every ExportHelper call, so all captions are localized to the
            // same set of cultures.
            var result = new CsvFile {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataBuehne_C), cultures),
                Columns = new[] {
                new CsvColumn {
                    // The identity column is declared as Int and filled from Nr. Unlike the other
                    // columns, it gets no localized names. Its name comes from IdentityColumnName,
                    // which the ExternalStageId relation below also uses, so renaming the constant
                    // updates both places.
                    Name = IdentityColumnName,
                    DataType = CsvDataType.Int
                }, 
                new CsvColumn {
                    Name = "Name",
                    DataType = CsvDataType.String,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehne>(a => a.Name, cultures),
                }, 
                new CsvColumn {
                    Name = "Sort",
                    DataType = CsvDataType.String,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehne>(a => a.Sort, cultures),
                }, 
                new CsvColumn {
                    Name = "ExternalStageId",
                    DataType = CsvDataType.Int,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehne>(a => a.ExId, cultures),
                    Relations = new[] { 
                        new CsvRelation {
                            // The relation points back to this same file's StageId column. This
                            // declares that an ExternalStageId value refers to another stage's Nr
                            // within stages.csv, rather than to a separate file. Changing FileName
                            // or IdentityColumnName changes this target as well.
                            CsvFile = FileName,
                            Column = IdentityColumnName
                        }
                    }
                }, 
                new CsvColumn {
                    Name = "Seats",
                    DataType = CsvDataType.Int,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehne>(a => a.Plaeze, cultures),
                }, 
                new CsvColumn {
                    Name = "AddressName",
                    DataType = CsvDataType.String,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersonal>(a => a.Fullname, cultures),
                }, 
                new CsvColumn {
                    Name = "Street",
                    DataType = CsvDataType.String,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAddress>(a => a.Str, cultures),
                }, 
                new CsvColumn {
                    Name = "Zip",
                    DataType = CsvDataType.String,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAddress>(a => a.Plz, cultures),
                }, 
                new CsvColumn {
                    Name = "City",
                    DataType = CsvDataType.String,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAddress>(a => a.Ort, cultures),
                }, 
                new CsvColumn {
                    Name = "Country",
                    DataType = CsvDataType.String,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAddress>(a => a.Land, cultures),
                }, 
                new CsvColumn {
                    Name = "Homepage",
                    DataType = CsvDataType.String,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForEnumValue(ts_DataKomTyp.KomTyp.IST_HOMEPAGE, cultures),
                }, 
                new CsvColumn {
                    Name = "Phone",
                    DataType = CsvDataType.String,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForEnumValue(ts_DataKomTyp.KomTyp.IST_TELEFON, cultures),
                }, 
                new CsvColumn {
                    Name = "IsTourPerformanceStage",
                    DataType = CsvDataType.Boolean,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehne>(a => a.IsTourPerformanceStage, cultures),
                }, 
                new CsvColumn {
                    Name = "CareOf",
                    DataType = CsvDataType.String,
                    LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAddress>(a => a.Co, cultures)
                }, 
                ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                ExportHelper.CreateLastModifiedByCsvColumn(cultures)
            }
            };
            // A new CsvFile is built on every call, and nothing is cached between calls. The last
            // two columns come from ExportHelper rather than being declared here, so their names
            // have to stay in step with the LastModifiedOn and LastModifiedBy entries in
            // InitializeFunctions.
            return result;
        }
    }
}
