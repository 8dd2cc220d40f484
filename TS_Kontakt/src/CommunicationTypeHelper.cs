using System.Drawing;
using Jalbeno.Core;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt
{
    /// <summary>
    /// Helps with retrieving specific properties of <see cref="ts_DataKomTyp.KomTyp"/> enum values.
    /// </summary>
    public static class CommunicationTypeHelper
    {
        /// <summary>
        /// Gets the image for a given contact type.
        /// </summary>
        /// <param name="contactTypeId">Contact type id</param>
        /// <returns>The image</returns>
        public static Image GetImageforKontaktNewTyp(ts_DataKomTyp.KomTyp contactTypeId)
        {
            // Landline and E_Mail share the phone image here. Dokument maps to the "new document"
            // image, which is the only difference from GetImageforKontaktTyp.
            switch (contactTypeId)
            {
                case ts_DataKomTyp.KomTyp.Festnetz:
                case ts_DataKomTyp.KomTyp.E_Mail:
                    return ImageResources.Phone;
                case ts_DataKomTyp.KomTyp.Mobil:
                    return ImageResources.SmartPhone;
                case ts_DataKomTyp.KomTyp.Fax:
                    return ImageResources.Fax;
                case ts_DataKomTyp.KomTyp.SMS:
                    return ImageResources.NewMessage;
                case ts_DataKomTyp.KomTyp.WEB:
                    return ImageResources.WebGlobe;
                case ts_DataKomTyp.KomTyp.Dokument:
                    return ImageResources.NewDocument;
            }

            // Any value not listed, including values cast from undefined numbers, yields null.
            // Callers must handle a missing image.
            return default(Image);
        }

        /// <summary>
        /// Gets the image for a given contact type.
        /// </summary>
        /// <param name="contactTypeId">Contact type id</param>
        /// <returns>The image</returns>
        public static Image GetImageforKontaktTyp(ts_DataKomTyp.KomTyp contactTypeId)
        {
            // Same mapping as GetImageforKontaktNewTyp, except that Dokument gets the plain
            // document image. Keep both switches in step when adding a type.
            switch (contactTypeId)
            {
                case ts_DataKomTyp.KomTyp.Festnetz:
                case ts_DataKomTyp.KomTyp.E_Mail:
                    return ImageResources.Phone;
                case ts_DataKomTyp.KomTyp.Mobil:
                    return ImageResources.SmartPhone;
                case ts_DataKomTyp.KomTyp.Fax:
                    return ImageResources.Fax;
                case ts_DataKomTyp.KomTyp.SMS:
                    return ImageResources.NewMessage;
                case ts_DataKomTyp.KomTyp.WEB:
                    return ImageResources.WebGlobe;
                case ts_DataKomTyp.KomTyp.Dokument:
                    return ImageResources.Document;
            }

            // Unlisted values fall through to null rather than a placeholder image.
            return default(Image);
        }
    }
}
