/*
 * Produces the rows of basiccasts.csv from ts_DataBesetzungStdSoli records, together with the
 * matching metadata. InitializeFunctions gives nine value functions, and GetMetaData builds nine
 * column descriptions in the same order: role key, four person keys, season key, sort, then the
 * two last-modified columns. The role, person and season columns reuse the identity column names
 * of RoleDataBuilder, PersonDataBuilder and SeasonDataBuilder and declare relations to their
 * files, so the keys in this file can be joined to those files.
 */
using System;
using System.Globalization;
using System.Linq;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>
    /// Creates the records of basiccasts.csv: up to four persons cast by default in a role per
    /// season; a locked person slot is written as 0.
    /// </summary>
    public class BasicCastDataBuilder : CsvDataBuilder<ts_DataBesetzungStdSoli>, ICsvMetaDataProvider
    {
        public const string FileName = "basiccasts.csv";

        /// <summary>
        /// The role and season headers come from RoleDataBuilder.IdentityColumnName and
        /// SeasonDataBuilder.IdentityColumnName, so changing those constants changes the headers
        /// here as well.
        /// </summary>
        protected override Tuple<string, Func<ts_DataBesetzungStdSoli, object>>[] InitializeFunctions()
        {
            // In each person slot the lock flag wins: when IsPerson2Locked is true, PersonId2 is 0
            // whatever PersNr2 holds. Sort takes BesSort unchanged.
            return new[]
            {
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>(RoleDataBuilder.IdentityColumnName, data => data.RolleID),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId1", data => data.IsPerson1Locked ? 0 : data.PersNr1),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId2", data => data.IsPerson2Locked ? 0 : data.PersNr2),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId3", data => data.IsPerson3Locked ? 0 : data.PersNr3),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId4", data => data.IsPerson4Locked ? 0 : data.PersNr4),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>(SeasonDataBuilder.IdentityColumnName, data => data.SpzNr),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("Sort", data => data.BesSort),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

        /// <summary>
        /// Builds the column list in three pieces, joins them with Concat and turns the result into
        /// one array with ToArray.
        /// </summary>
        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // Range(1, 4) yields 1 to 4, which gives the names PersonId1, PersonId2, PersonId3 and
            // PersonId4. Each of these relates to PersonDataBuilder's file and key column. The
            // query is deferred and runs only when ToArray below enumerates it.
            var persons = Enumerable.Range(1, 4).Select(i => new CsvColumn
            {
                Name = "PersonId" + i,
                DataType = CsvDataType.Int,
                LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStdSoli>(a => a.PersNr1, cultures),
                Relations = new[] { new CsvRelation { CsvFile = PersonDataBuilder.FileName, Column = PersonDataBuilder.IdentityColumnName } }
            });
            // Only the role, person and season columns carry a relation; Sort and the
            // last-modified columns do not.
            return new CsvFile
            {
                Name = FileName,
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataBesetzungStdSoli_C), cultures),
                Columns = new[] { new CsvColumn { Name = RoleDataBuilder.IdentityColumnName, DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStdSoli>(a => a.RolleID, cultures), Relations = new[] { new CsvRelation { CsvFile = RoleDataBuilder.FileName, Column = RoleDataBuilder.IdentityColumnName } } } }
                    .Concat(persons)
                    .Concat(new[]
                    {
                        new CsvColumn { Name = SeasonDataBuilder.IdentityColumnName, DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStdSoli>(a => a.SpzNr, cultures), Relations = new[] { new CsvRelation { CsvFile = SeasonDataBuilder.FileName, Column = SeasonDataBuilder.IdentityColumnName } } },
                        new CsvColumn { Name = "Sort", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStdSoli>(a => a.BesSort, cultures) },
                        ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                        ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                    }).ToArray()
            };
        }
    }
}
