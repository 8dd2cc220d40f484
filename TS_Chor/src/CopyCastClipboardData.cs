/*
 * Clipboard payload for copied cast entries, keeping per entry only cast, activity and person ids
 * plus a flag for a single-cell copy.
 */
using System;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Chor
{
    [Serializable]
    [XmlRoot]
    public class CopyCastClipboardData
    {
        public bool IsSingleCell { get; set; }

        [Serializable]
        [XmlRoot]
        public class CastData
        {
            /// <summary>
            /// Parameterless constructor lets the XML serializer create instances.
            /// </summary>
            public CastData() { }

            public CastData(ts_DataBesetzungData cast)
            {
                CastId = cast.BesID;
                ActivityId = cast.AuffNr;
                PersonId = cast.PersNr;
            }
            public int CastId { get; set; }

            public int ActivityId { get; set; }

            public int PersonId { get; set; }
        }

        [XmlArray]
        public CastData[] Data { get; set; }
    }
}
