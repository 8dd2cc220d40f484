/*
 * Indexes the registered formula descriptions by formula id. It uses them to look up a formula and
 * to turn a column's stored XML settings into that formula's settings object. An unknown id yields
 * null from both the lookup and deserialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jalbeno.DataClasses.Perso.Report;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using ts_DataZeitkonten = Jalbeno.DataClasses.Perso.ts_DataZeitkonten;

namespace Jalbeno.Perso.Rapport
{
    public class FormulaInformationRepository : IFormulaInformationRepository
    {
        [NotNull]
        private readonly Dictionary<ts_DataZeitkonten.eFormula, IFormulaInformation> m_formulaInformationDictionary;

        public FormulaInformationRepository(IEnumerable<IFormulaInformation> registeredFormulaInformation)
        {
            // ToDictionary throws if two registrations share a FormulaId, so each formula must be
            // registered only once.
            m_formulaInformationDictionary = registeredFormulaInformation.ToDictionary(fi => fi.FormulaId, fi => fi);
        }

        #region IFormulaInformationRepository

        public IFormulaInformation GetInformation(ts_DataZeitkonten.eFormula formulaId)
        {
            IFormulaInformation information;
            return m_formulaInformationDictionary.TryGetValue(formulaId, out information) ? information : null;
        }

        public object DeserializeSettings(string reportColumnSettings,
                                          ts_DataZeitkonten.eFormula formulaId, bool createNew)
        {
            IFormulaInformation info = GetInformation(formulaId);
            if (info == null)
            {
                return null;
            }

            // With empty settings and createNew set, a fresh settings object is built through the
            // type's parameterless constructor, and a type without one yields null. Without
            // createNew, the empty string falls through to XML deserialization.
            if (String.IsNullOrEmpty(reportColumnSettings))
            {
                if (createNew)
                {
                    ConstructorInfo ci = info.ReportColumnSettingsType.GetConstructor(new Type[0]);
                    if (ci == null)
                    {
                        return null;
                    }
                    var defaultCostUnitListSettings = ci.Invoke(new object[0]);
                    return defaultCostUnitListSettings;
                }
            }

            object result;
            // When TryDeserializeFromXmlString reports failure, null is returned instead of a
            // settings object.
            if (ts_Serialization.TryDeserializeFromXmlString(info.ReportColumnSettingsType, reportColumnSettings,
                                                             out result))
            {
                return result;
            }
            return null;
        }

        #endregion
    }
}
