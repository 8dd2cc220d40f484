/*
 * Settings type that WorkVersionNotesConverterField reports. It declares no setting fields, since
 * both lookups return null, and it is not a list setting.
 */
using System;
using System.Collections.Generic;
using Jalbeno.Core.FieldConverter.ConverterFieldSettings.Base;

namespace Jalbeno.Library.Converter
{
    public class WorkVersionNotesConverterFieldSettings : ConverterFieldSettingBase
    {
        public override IList<string> GetFieldNames()
        {
            return null;
        }

        public override Type GetSettingType(string fieldname)
        {
            return null;
        }

        public override bool IsListSetting
        {
            get { return false; }
        }
    }
}
