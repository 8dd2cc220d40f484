/*
 * Describes the sum field's settings to the field converter. Field names and the settings type of
 * each field both come from one static RapportConverter, created over a null matrix and advanced
 * once by MoveNext before any instance uses it.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFieldSettings.Base;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Perso.Rapport {
    public class RapportSumConverterFieldSettings : ConverterFieldSettingBase {
        private static readonly RapportConverter m_converter;

        public FieldConverterParameters XmlSettings {
            get { return Settings as FieldConverterParameters; }
            set { Settings = value; }
        }

        static RapportSumConverterFieldSettings() {
            m_converter = new RapportConverter((RapportMatrix)null);
            m_converter.MoveNext();
        }

        public override IList<string> GetFieldNames() {
            return m_converter.GetFieldNamesAndDescriptions().Select(f => f.Key).ToList();
        }

        public override System.Type GetSettingType(string fieldname) {
            var field = m_converter.GetConverterField(fieldname);
            // Unknown field names give null instead of failing.
            if (field == null)
                return null;
            return field.SettingsType;
        }

        public override bool IsListSetting {
            get { return false; }
        }
    }
}
