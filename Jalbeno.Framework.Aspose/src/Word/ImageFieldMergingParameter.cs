using System.Collections.Generic;

namespace Jalbeno.Framework.Aspose.Word
{
    /// <summary>
    /// Erstellt aus den Properties eines Image-Feldes ein Objekt für die weitere Bearbeitung.
    /// </summary>
    public class ImageFieldMergingParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageFieldMergingParameter"/> class.
        /// </summary>
        /// <param name="properties">Die Properties.</param>
        public ImageFieldMergingParameter(IEnumerable<KeyValuePair<string, string>> properties)
        {
            // Keys are matched case-insensitively; when a key repeats, the later valid value wins,
            // so "Width=100, Width=200" gives 200.
            foreach (var property in properties)
            {
                // NoShrink
                if (property.Key.Equals("NoShrink", System.StringComparison.OrdinalIgnoreCase) && property.Value.Equals("true", System.StringComparison.OrdinalIgnoreCase))
                    NoShrink = true;

                // Höhe Height=1500.
                int height;
                // A Height that is not an int leaves Height null instead of failing, so the
                // transform sees it as unspecified.
                if (property.Key.Equals("Height", System.StringComparison.OrdinalIgnoreCase) && int.TryParse(property.Value, out height))
                    Height = height;

                // Breite Width=1500.
                int width;
                if (property.Key.Equals("Width", System.StringComparison.OrdinalIgnoreCase) && int.TryParse(property.Value, out width))
                    Width = width;

                // ChangeRatio
                if (property.Key.Equals("ChangeRatio", System.StringComparison.OrdinalIgnoreCase) && property.Value.Equals("true", System.StringComparison.OrdinalIgnoreCase))
                    ChangeRatio = true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [noshrink].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [noshrink]; otherwise, <c>false</c>.
        /// </value>
        public bool NoShrink { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        public int? Height { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public int? Width { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [change ratio].
        /// </summary>
        /// <value>
        /// <c>true</c> if [change ratio]; otherwise, <c>false</c>.
        /// </value>
        public bool ChangeRatio { get; set; }
    }
}
