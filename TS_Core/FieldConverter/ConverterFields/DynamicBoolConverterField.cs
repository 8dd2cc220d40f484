/*
 * Turns a boolean, read from the data by the given function, into text. The caller's pattern
 * chooses the two words.
 */
using System;
using System.Collections.Generic;
using Jalbeno.Core.FieldConverter.ConverterFields.Base;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>A yes/no field: the caller's pattern "yes;no" gives the two texts, else "True" and "False".</summary>
    public class DynamicBoolConverterField<T> : ConverterFieldBase<T>
    {
        private readonly Func<T, bool> m_getValue;

        public DynamicBoolConverterField(string name, string description, Func<T, bool> getValue)
            : base(name, description)
        {
            m_getValue = getValue;
        }

        public override string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary)
        {
            bool value = m_getValue(data);
            string pattern = GetPattern(parameter);
            string[] texts = pattern == null ? null : pattern.Split(';');
            // Only a pattern with exactly one semicolon splits into two texts: "ja;nein" gives
            // "ja" for true and "nein" for false. No pattern, or one such as "a;b;c", gives "True"
            // or "False".
            return texts != null && texts.Length == 2 ? texts[value ? 0 : 1] : value.ToString();
        }
    }
}
