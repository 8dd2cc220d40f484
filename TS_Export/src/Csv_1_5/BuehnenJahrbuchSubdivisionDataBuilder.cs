/*
 * Defines four CSV builders, each subclassing CsvDataBuilder for one record type and overriding
 * InitializeFunctions to return pairs of a column header and a selector that reads that column's
 * value from one record. The builders share no state. Apart from plain property reads, the only
 * work is delegated to ExportHelper. Every builder ends with the LastModifiedOn and LastModifiedBy
 * pair, built from LastModified and UserModified through ExportHelper, and the contact category
 * name also passes through ExportHelper.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Export.Csv_1_5
{
    /// <summary>
    /// Seven columns, five of them read straight from the record; only the two audit columns at the
    /// end go through ExportHelper.
    /// </summary>
    public class BuehnenJahrbuchSubdivisionDataBuilder
        : CsvDataBuilder<ts_DataBuehnenJahrbuchSubdivision>
    {
        /// <summary>
        /// Header strings are literals that do not always match property names, so renaming a
        /// property leaves its header unchanged and the reverse. The selectors return object, so
        /// value-type properties such as Sort are boxed.
        /// </summary>
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>[] InitializeFunctions()
        {
            // Tuple.Create gets explicit type arguments because a bare lambda has no type of its
            // own for inference to use.
            return new Tuple<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>[]
            { 
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>
                ("SubdivisionId", data => data.SubdivisionId),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>
                ("FormId", data => data.FormId),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>
                ("Name", data => data.Name),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>
                ("Sort", data => data.Sort),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>
                ("DisplayNumber", data => data.DisplayNumber),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>
                ("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>
                ("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
           };
        }
    }

    public class CastDataBuilder
        : CsvDataBuilder<ts_DataBesetzung>
    {
        /// <summary>
        /// The headers ActivityId, RoleId and PersId are read from AuffNr, RolleId and PersNr, so
        /// changing a header here does not touch the property names.
        /// </summary>
        protected override Tuple<string, Func<ts_DataBesetzung, object>>[] InitializeFunctions()
        {
            return new Tuple<string, Func<ts_DataBesetzung, object>>[] { 
                new Tuple<string, Func<ts_DataBesetzung, object>>("ActivityId", data => data.AuffNr),
                new Tuple<string, Func<ts_DataBesetzung, object>>("RoleId", data => data.RolleId),
                new Tuple<string, Func<ts_DataBesetzung, object>>("PersId", data => data.PersNr),
                new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
           };
        }
    }

    public class ContactCategoriesDataBuilder
        : CsvDataBuilder<ts_DataContactCategory>
    {
        protected override Tuple<string, Func<ts_DataContactCategory, object>>[] InitializeFunctions()
        {
            // Name is the only column passed through ExportHelper.ConvertLineBreaks, and the id is
            // returned unchanged. The header ContactCategoryId differs in casing from the property
            // ContactCategoryID.
            return new Tuple<string, Func<ts_DataContactCategory, object>>[] { 
                new Tuple<string, Func<ts_DataContactCategory, object>>
                ("ContactCategoryId", data => data.ContactCategoryID),
                new Tuple<string, Func<ts_DataContactCategory, object>>
                ("Name", data => ExportHelper.ConvertLineBreaks(data.ContactCategoryName)),
                new Tuple<string, Func<ts_DataContactCategory, object>>
                ("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                new Tuple<string, Func<ts_DataContactCategory, object>>
                ("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
           };
        }
    }

    public class ProductionPartDataBuilder
        : CsvDataBuilder<ts_DataStueckeTeil>
    {
        /// <summary>
        /// Rows carry the two production ids and Sort, each returned unchanged, followed by the
        /// audit pair.
        /// </summary>
        protected override Tuple<string, Func<ts_DataStueckeTeil, object>>[] InitializeFunctions()
        {
            return new Tuple<string, Func<ts_DataStueckeTeil, object>>[] { 
                new Tuple<string, Func<ts_DataStueckeTeil, object>>
                ("ParentProductionId", data => data.ParentProductionId),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>
                ("ChildProductionId", data => data.ChildProductionId),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>
                ("Sort", data => data.Sort),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>
                ("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>
                ("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
           };
        }
    }
}
