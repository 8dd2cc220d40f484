/*
 * XML-serializable view settings that persist selected work areas only as ids, with WorkAreas
 * mapping those ids to and from cached work area objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Jalbeno.Chor.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Chor
{
    [XmlRoot]
    public class CollectiveDispoViewSettings
    {
        #region Public Properties
        #region WorkAreas

        [XmlIgnore]
        [CanBeNull]
        public List<ts_DataArbeitsbereich> WorkAreas
        {
            // Null when no ids are stored; otherwise filters the cached work areas by the ids, so
            // ids not in the cache drop out, and each call builds a new list.
            get
            {
                if (WorkAreaIds == null)
                {
                    return null;
                }
                return
                    ts_evt.BasicCache.GetData_C<ts_DataArbeitsbereich_C>(ts_BasicData.WorkArea).Where(
                        wa => wa.ArbeitsbereichId.EqualsAny(WorkAreaIds)).ToList();
            }
            set
            {
                // Assigning null clears the stored ids.
                WorkAreaIds = value == null
                                  ? null
                                  : value.Select(wa => wa.ArbeitsbereichId).ToArray();
            }
        }
        #endregion //WorkAreas

        /// <summary>
        /// Serialized in place of WorkAreas, which is ignored by the XML serializer.
        /// </summary>
        [UsedImplicitly]
        public int[] WorkAreaIds{ get; set; }

        public frmMABesetzung.ProductionOrWeeks Selector { get; set; }

        #endregion //Public Properties
    }
}
