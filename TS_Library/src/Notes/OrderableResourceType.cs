/*
 * One entry of a NoteCategory: a note resource type id plus an order index. Only those two values
 * are serialized as XML attributes. The full ts_DataNoteResourceType record is loaded from the
 * basic cache on first read and kept until the id changes.
 */
using System.ComponentModel;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using System.Xml.Serialization;

namespace Jalbeno.Library.Notes
{
    [XmlRoot]
    public class OrderableResourceType
    {

        private int m_resourceTypeId;
        private ts_DataNoteResourceType m_resourceType;

        [XmlAttribute]
        [TypeConverter(typeof(NoteResourceTypeConverter))]
        public int ResourceTypeId
        {
            get { return m_resourceTypeId; }
            set
            {
                m_resourceTypeId = value;
                // Clearing the kept record makes the next ResourceType read fetch the record for
                // the new id.
                m_resourceType = null;
            }
        }
        
        [Browsable(false)]
        [CanBeNull]
        [XmlIgnore]
        public ts_DataNoteResourceType ResourceType
        {
            get
            {
                // Id 0 means no type and skips the lookup. A lookup that returns null is retried
                // on each later read.
                if(m_resourceType == null && ResourceTypeId != 0)
                {
                    m_resourceType = ts_evt.BasicCache.GetDataByPK<ts_DataNoteResourceType>(ts_BasicData.ts_DataNoteResourceType, ResourceTypeId);
                }
                return m_resourceType;
            }
            set
            {
                // The id is set first because its setter clears m_resourceType. In the other
                // order, the assigned object would be wiped at once. Null sets the id to 0.
                ResourceTypeId = value != null ? value.ResourceTypeId : 0;
                m_resourceType = value;
            }
        }

        [XmlAttribute]
        public int OrderIndex { get; set; }

        public override string ToString()
        {
            return ResourceType != null ? ResourceType.Name : string.Empty;
        }
    }
}
