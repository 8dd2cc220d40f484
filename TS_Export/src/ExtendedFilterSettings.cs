/*
 * XML-serializable set of extra filter options for exports. Four lists are each paired with a Use
 * flag, and five Evaluate flags sit alongside them. Only EvaluateActivityNotInPress starts true;
 * the other flags start false and the lists start null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Export
{
    [XmlRoot("ExtendedFilterSettings")]
    public class ExtendedFilterSettings
    {
        /// <summary>
        /// XmlSerializer runs this constructor before reading, so an element missing from stored
        /// XML keeps its default here. For example, a document without EvaluateActivityNotInPress
        /// loads it as true.
        /// </summary>
        public ExtendedFilterSettings()
        {
            EvaluateActivityNotInPress = true;
        }

        #region stages
        [XmlArray, CanBeNull]
        public List<string> Stages { get; set; }

        public bool UseStagesFilter { get; set; }
        #endregion

        #region activity type
        [XmlArray, CanBeNull]
        public List<string> ActivityCategories { get; set; }

        public bool UseActivityCategoriesFilter { get; set; }
        #endregion

        #region activity status
		//Objekt kann null sein, denn: wenn bei ExtendedFilterSettings keine Verteilerfelder an ist, dann returned die Methode
		//GetActivityStatusByNames null.
        [XmlArray, CanBeNull]
        public List<string> ActivityStatusNames { get; set; }

        public bool UseActivityStatusFilter { get; set; }
        #endregion

        #region opwner group
        /// <summary>
        /// Holds integers, unlike the other three lists, which hold strings.
        /// </summary>
        [XmlArray, CanBeNull]
        public List<int> OwnerGroups { get; set; }

        public bool UseOwnerGroupsFilter { get; set; }
        #endregion

        public bool EvaluateProductionPublishInWeb { get; set; }

        public bool EvaluateProductionPublishCast { get; set; }

        public bool EvaluateActivityPublishInWeb { get; set; }

        public bool EvaluateActivityPublishInSale { get; set; }

        public bool EvaluateActivityNotInPress { get; set; }
    }
}
