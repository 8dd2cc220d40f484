/*
 * Maps names under "User." onto a user record. Two plain fields come from a static,
 * case-insensitive table, and a "Person." branch hands the rest of the name to a contact converter
 * for the user's person. Both tables are static and shared by every instance, so only the wrapped
 * user differs between instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter.Contact
{
    /// <summary>The fields of a user under "User.": login and name, and the fields of the user's person under "User.Person.".</summary>
    public class UserConverter : ConverterBase<ts_DataUser>
    {
        /// <summary>
        /// Both fields give null for a missing user instead of throwing. The comparer makes
        /// "username" and "UserName" the same field.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<ts_DataUser>("UserName", string.Empty, (data, sett, dict) => data == null ? null : data.UserName),
            new DynamicConverterField<ts_DataUser>("FullUserName", string.Empty, (data, sett, dict) => data == null ? null : data.FullUserName)
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// With no user or no person, a contact converter over a null person is still built, so
        /// "User.Person." names go to ContactConverter rather than failing the branch lookup. The
        /// cast picks the constructor overload that takes a person.
        /// </summary>
        private static readonly Dictionary<string, Func<ts_DataUser, IConverter>> SubConverterLookup = new Dictionary<string, Func<ts_DataUser, IConverter>>(StringComparer.OrdinalIgnoreCase)
        {
            { "Person.", data => data == null || data.PersObject == null ? (IConverter)new ContactConverter((DataClasses.Personal.ts_DataPersonal)null) : new ContactConverter(data.PersObject) }
        };

        public UserConverter(ts_DataUser data) : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "User."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }

        public override Dictionary<string, Func<ts_DataUser, IConverter>> SubConverter
        {
            get { return SubConverterLookup; }
        }
    }
}
