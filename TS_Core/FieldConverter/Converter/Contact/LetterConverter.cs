/*
 * Supplies a letter's header values to templates and chains to contact converters for the sender
 * and the addressee. Both sub converter properties build new collections and converters on every
 * read, each wrapping the contact the letter holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter.Contact
{
    /// <summary>The fields of a letter: "addressee" (the address head), "salutation", "subject", "sender." of the sender; the other names are the addressee's (ContactConverter).</summary>
    public class LetterConverter : ConverterBase<Letter>
    {
        /// <summary>
        /// Shared by all instances, with keys matched exactly. A letter without letter infos gives
        /// empty text for all three fields.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new List<IConverterField>
        {
            new DynamicConverterField<Letter>("addressee", (l, s) => l.LetterInfos == null ? string.Empty : l.LetterInfos.AdressKopf),
            new DynamicConverterField<Letter>("salutation", (l, s) => l.LetterInfos == null ? string.Empty : l.LetterInfos.BriefAnrede),
            new DynamicConverterField<Letter>("subject", (l, s) => l.LetterInfos == null ? string.Empty : l.LetterInfos.Subject)
        }.ToDictionary(f => f.Name);

        public LetterConverter(Letter letter)
            : base(letter)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "letter."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }

        public override Dictionary<string, Func<Letter, IConverter>> SubConverter
        {
            get { return new Dictionary<string, Func<Letter, IConverter>> { { "sender.", l => new ContactConverter(l.SenderContact) } }; }
        }

        protected override List<Func<Letter, IConverter>> DirectSubConverter
        {
            // The addressee's converter sits in the keyless list, so names such as
            // "person.fullname" are answered for the addressee.
            get { return new List<Func<Letter, IConverter>> { l => new ContactConverter(l.AddresseeContact) }; }
        }
    }
}
