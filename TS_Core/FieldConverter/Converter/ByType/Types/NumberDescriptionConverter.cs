using System;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter.ByType.Types
{
    /// <summary>
    /// The fields of a numbered row (budget account, cost centre, cost unit) under the prefix of its
    /// converter: its number and description.
    /// </summary>
    public abstract class NumberDescriptionConverter<T> : DynamicConverter<T> where T : class
    {
        protected NumberDescriptionConverter(T data, string fieldNamePrefix, Func<T, string> number, Func<T, string> description)
            : base(data, fieldNamePrefix, null, new IConverterField[]
            {
                new DynamicConverterField<T>("Number", string.Empty, (row, sett, dict) => row == null ? null : number(row)),
                new DynamicConverterField<T>("Description", string.Empty, (row, sett, dict) => row == null ? null : description(row))
            })
        {
        }
    }
}
