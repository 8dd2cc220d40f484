using System;
using System.Collections;
using System.Drawing;
using C1.Win.C1FlexGrid;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column showing an image per row: the entry of ImageMap for the key the delegate gives of the row object.</summary>
    public class UnboundImageGridColumn : GridColumn
    {
        public UnboundImageGridColumn()
        {
            AllowEditing = false;
            ImageAlign = ImageAlignEnum.LeftCenter;
        }

        public IDictionary ImageMap { get; set; }

        public Func<object, object> GetImageFromDataDelegate { get; set; }

        public ImageAlignEnum ImageAlign { get; set; }

        public override string GetText(object item)
        {
            return string.Empty;
        }

        /// <summary>The image of the row object; null for none.</summary>
        public Image GetImage(object item)
        {
            if (ImageMap == null || GetImageFromDataDelegate == null || item == null)
                return null;
            object key = GetImageFromDataDelegate(item);
            return key != null && ImageMap.Contains(key) ? ImageMap[key] as Image : null;
        }
    }
}
