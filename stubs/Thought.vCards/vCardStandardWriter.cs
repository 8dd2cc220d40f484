// Stand-in for Thought.vCards.vCardStandardWriter: writes a card as vCard 3.0 text (RFC 2426):
// names, addresses, numbers, e-mail and web addresses with their TYPE parameters, notes; a value that
// is not ASCII with the CHARSET parameter of the charset the card is written in.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Thought.vCards
{
    public class vCardStandardWriter : vCardWriter
    {
        public override void Write(vCard card, TextWriter output, string charsetName)
        {
            var lines = new List<string> { "BEGIN:VCARD", "VERSION:3.0" };
            if (!string.IsNullOrEmpty(card.ProductId))
                lines.Add("PRODID:" + Escape(card.ProductId));
            lines.Add("N:" + string.Join(";", new[] { card.FamilyName, card.GivenName, card.AdditionalNames, card.NamePrefix, string.Empty }.Select(Escape)));
            lines.Add("FN:" + Escape(card.FormattedName ?? ((card.GivenName + " " + card.FamilyName).Trim())));
            if (!string.IsNullOrEmpty(card.Title))
                lines.Add("TITLE:" + Escape(card.Title));
            if (card.BirthDate.HasValue)
                lines.Add("BDAY:" + card.BirthDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            foreach (vCardDeliveryAddress address in card.DeliveryAddresses)
            {
                var types = new List<string>();
                if ((address.AddressType & vCardDeliveryAddressTypes.Home) != 0) types.Add("HOME");
                if ((address.AddressType & vCardDeliveryAddressTypes.Work) != 0) types.Add("WORK");
                if ((address.AddressType & vCardDeliveryAddressTypes.Postal) != 0) types.Add("POSTAL");
                if ((address.AddressType & vCardDeliveryAddressTypes.Parcel) != 0) types.Add("PARCEL");
                lines.Add("ADR" + Types(types) + ":;;" + string.Join(";", new[] { address.Street, address.City, address.Region, address.PostalCode, address.Country }.Select(Escape)));
            }
            foreach (vCardPhone phone in card.Phones)
            {
                var types = new List<string>();
                if ((phone.PhoneType & vCardPhoneTypes.Home) != 0) types.Add("HOME");
                if ((phone.PhoneType & vCardPhoneTypes.Work) != 0) types.Add("WORK");
                if ((phone.PhoneType & vCardPhoneTypes.Voice) != 0) types.Add("VOICE");
                if ((phone.PhoneType & vCardPhoneTypes.Fax) != 0) types.Add("FAX");
                if ((phone.PhoneType & vCardPhoneTypes.Cellular) != 0) types.Add("CELL");
                if ((phone.PhoneType & vCardPhoneTypes.Pager) != 0) types.Add("PAGER");
                if ((phone.PhoneType & vCardPhoneTypes.Message) != 0) types.Add("MSG");
                if ((phone.PhoneType & vCardPhoneTypes.Preferred) != 0) types.Add("PREF");
                lines.Add("TEL" + Types(types) + ":" + Escape(phone.FullNumber));
            }
            foreach (vCardEmailAddress email in card.EmailAddresses)
                lines.Add("EMAIL;TYPE=" + (email.EmailType == vCardEmailAddressType.X400 ? "X400" : "INTERNET") + ":" + Escape(email.Address));
            foreach (vCardWebsite website in card.Websites)
            {
                var types = new List<string>();
                if ((website.WebsiteType & vCardWebsiteTypes.Personal) != 0) types.Add("HOME");
                if ((website.WebsiteType & vCardWebsiteTypes.Work) != 0) types.Add("WORK");
                lines.Add("URL" + Types(types) + ":" + Escape(website.Url));
            }
            foreach (vCardNote note in card.Notes.Where(n => !string.IsNullOrEmpty(n.Text)))
                lines.Add("NOTE:" + Escape(note.Text));
            if (!string.IsNullOrEmpty(card.UniqueId))
                lines.Add("UID:" + Escape(card.UniqueId));
            if (card.RevisionDate.HasValue)
                lines.Add("REV:" + card.RevisionDate.Value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture));
            lines.Add("END:VCARD");
            foreach (string line in lines)
                output.Write(Charset(line, charsetName) + "\r\n");
        }

        /// <summary>A line whose value is not ASCII names the charset it is written in (CHARSET=), so that readers decode it as it was written.</summary>
        private static string Charset(string line, string charsetName)
        {
            int colon = line.IndexOf(':');
            return string.IsNullOrEmpty(charsetName) || line.Skip(colon).All(c => c < 128) ? line : line.Insert(colon, ";CHARSET=" + charsetName);
        }

        private static string Types(List<string> types)
        {
            return types.Count == 0 ? string.Empty : ";TYPE=" + string.Join(",", types);
        }

        /// <summary>Escapes backslashes, commas, semicolons and line breaks of a value.</summary>
        internal static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace(",", "\\,").Replace(";", "\\;").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }
    }
}
