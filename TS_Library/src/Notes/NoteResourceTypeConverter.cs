/*
 * Lets a property that holds a note resource type id be shown and edited by name. The standard
 * values are the ids from the basic cache. ConvertTo turns an id into its type's name, and
 * ConvertFrom turns a name back into an id.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Library.Notes
{
    public class NoteResourceTypeConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The standard values are ids, not names; a display gets the names through ConvertTo.
            var resourceTypeIds = ts_evt.BasicCache.GetData_C<ts_DataNoteResourceType_C>(ts_BasicData.ts_DataNoteResourceType).Select(rt => rt.ResourceTypeId).ToList();
            return new TypeConverter.StandardValuesCollection(resourceTypeIds);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            var resourceTypeId = (int) value;
            ts_DataNoteResourceType resourceType = null;
            // An id of 0 or below skips the lookup. Such ids, and ids the cache does not find,
            // fall back to StringConverter's conversion, e.g. 0 shows as "0".
            if (resourceTypeId > 0)
            {
                resourceType = ts_evt.BasicCache.GetDataByPK<ts_DataNoteResourceType>(ts_BasicData.ts_DataNoteResourceType, resourceTypeId);
            }

            return resourceType != null ? resourceType.Name : base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            var resourceTypeName = value.ToString();

            // The name must match exactly, case included. An unknown name yields 0, the same value
            // that means no type.
            var resourceType = ts_evt.BasicCache.GetData_C<ts_DataNoteResourceType_C>(ts_BasicData.ts_DataNoteResourceType).FirstOrDefault(r => r.Name == resourceTypeName);
            return resourceType != null ? resourceType.ResourceTypeId : 0;
        }
    }
}
