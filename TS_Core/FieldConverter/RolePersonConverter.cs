/*
 * Exposes persons in their roles as "role." fields. Each record carries a role, a person and a
 * cast note. The role's own values come from the table here, and for each record a
 * ContactConverter supplies the fields of that record's person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of persons in roles ("role."): the role, its numbers and the note of the cast; the other names are the person's (ContactConverter).</summary>
    public class RolePersonConverter : ConverterBase<RolePersonConverterData>
    {
        /// <summary>
        /// Position, leporello and plakat use the parameterless ToString of their values, so
        /// Pattern has no effect on them. A missing role empties all four role fields, while
        /// castnote is read from the data itself.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new List<IConverterField>
        {
            new DynamicConverterField<RolePersonConverterData>("role", (d, s) => d.Role == null ? string.Empty : d.Role.Rolle),
            new DynamicConverterField<RolePersonConverterData>("position", (d, s) => d.Role == null ? string.Empty : d.Role.Pos.ToString()),
            new DynamicConverterField<RolePersonConverterData>("leporello", (d, s) => d.Role == null ? string.Empty : d.Role.Leporello.ToString()),
            new DynamicConverterField<RolePersonConverterData>("plakat", (d, s) => d.Role == null ? string.Empty : d.Role.Plakat.ToString()),
            new DynamicConverterField<RolePersonConverterData>("castnote", (d, s) => d.CastNote)
        }.ToDictionary(f => f.Name);

        public RolePersonConverter(IList<RolePersonConverterData> items)
            : base(items)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "role."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }

        protected override List<Func<RolePersonConverterData, IConverter>> DirectSubConverter
        {
            // A new list is built on each read. For every record it creates a ContactConverter for
            // that record's person and hands it this converter's SettingsDictionary, so the
            // settings given here also reach the person's fields.
            get { return new List<Func<RolePersonConverterData, IConverter>> { d => new ContactConverter(d.Person) { SettingsDictionary = SettingsDictionary } }; }
        }
    }
}
