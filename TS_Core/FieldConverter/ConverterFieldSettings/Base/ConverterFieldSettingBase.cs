using System;
using System.Collections.Generic;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFieldSettings.Base
{
    /// <summary>The settings type of a field: Settings holds the parameters a template gives the field.</summary>
    public abstract class ConverterFieldSettingBase : IConverterFieldSetting
    {
        public object Settings { get; set; }

        public string Pattern { get; set; }

        public abstract IList<string> GetFieldNames();

        public abstract Type GetSettingType(string fieldname);

        public abstract bool IsListSetting { get; }
    }
}
