// Stand-in for Thought.vCards.vCardStandardReader: reads the first card of vCard 2.1 or 3.0 text
// (folded lines, TYPE parameters and bare 2.1 types, escaped values), in the encoding of the reader it is given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Thought.vCards
{
    public class vCardStandardReader
    {
        public vCard Read(TextReader input)
        {
            var card = new vCard();
            foreach (string line in Unfold(input.ReadToEnd()))
            {
                int colon = line.IndexOf(':');
                if (colon <= 0)
                    continue;
                string[] head = line.Substring(0, colon).Split(';');
                string name = head[0].Substring(head[0].IndexOf('.') + 1).ToUpperInvariant();
                HashSet<string> types = new HashSet<string>(head.Skip(1).SelectMany(p => p.StartsWith("TYPE=", StringComparison.OrdinalIgnoreCase) ? p.Substring(5).Split(',') : new[] { p })
                                                                .Select(t => t.ToUpperInvariant()));
                // The value is used as it stands. An ENCODING=QUOTED-PRINTABLE parameter is never
                // acted on here, whereas the library's reader decodes such values.
                string value = line.Substring(colon + 1);
                string[] parts = Split(value);
                // Properties outside this switch, such as ORG, NICKNAME and PHOTO, are dropped
                // here, while the library's reader fills them into the card.
                switch (name)
                {
                    case "END":
                        return card;
                    case "N":
                        card.FamilyName = Part(parts, 0);
                        card.GivenName = Part(parts, 1);
                        card.AdditionalNames = Part(parts, 2);
                        card.NamePrefix = Part(parts, 3);
                        break;
                    case "FN":
                        card.FormattedName = Unescape(value);
                        break;
                    case "TITLE":
                        card.Title = Unescape(value);
                        break;
                    case "PRODID":
                        card.ProductId = Unescape(value);
                        break;
                    case "UID":
                        card.UniqueId = Unescape(value);
                        break;
                    case "BDAY":
                        DateTime birthDate;
                        if (DateTime.TryParseExact(value.Trim(), new[] { "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-dd'T'HH:mm:ss'Z'" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out birthDate))
                            card.BirthDate = birthDate;
                        break;
                    case "REV":
                        DateTime revision;
                        if (DateTime.TryParse(value.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out revision))
                            card.RevisionDate = revision;
                        break;
                    case "ADR":
                        var addressType = vCardDeliveryAddressTypes.Default;
                        if (types.Contains("HOME")) addressType |= vCardDeliveryAddressTypes.Home;
                        if (types.Contains("WORK")) addressType |= vCardDeliveryAddressTypes.Work;
                        if (types.Contains("POSTAL")) addressType |= vCardDeliveryAddressTypes.Postal;
                        if (types.Contains("PARCEL")) addressType |= vCardDeliveryAddressTypes.Parcel;
                        card.DeliveryAddresses.Add(new vCardDeliveryAddress
                        {
                            AddressType = addressType,
                            Street = Part(parts, 2).Replace("\n", "\r\n"),
                            City = Part(parts, 3),
                            Region = Part(parts, 4),
                            PostalCode = Part(parts, 5),
                            Country = Part(parts, 6)
                        });
                        break;
                    // Only these eight types are mapped. The library's reader also sets flags such
                    // as BBS, CAR, ISDN, MODEM and VIDEO, which this stub ignores.
                    case "TEL":
                        var phoneType = vCardPhoneTypes.None;
                        if (types.Contains("HOME")) phoneType |= vCardPhoneTypes.Home;
                        if (types.Contains("WORK")) phoneType |= vCardPhoneTypes.Work;
                        if (types.Contains("VOICE")) phoneType |= vCardPhoneTypes.Voice;
                        if (types.Contains("FAX")) phoneType |= vCardPhoneTypes.Fax;
                        if (types.Contains("CELL")) phoneType |= vCardPhoneTypes.Cellular;
                        if (types.Contains("PAGER")) phoneType |= vCardPhoneTypes.Pager;
                        if (types.Contains("MSG")) phoneType |= vCardPhoneTypes.Message;
                        if (types.Contains("PREF")) phoneType |= vCardPhoneTypes.Preferred;
                        card.Phones.Add(new vCardPhone(Unescape(value), phoneType));
                        break;
                    // Any type other than X400 gives Internet here. The library's reader maps
                    // further types, such as AOL or CompuServe, to their own vCardEmailAddressType
                    // values.
                    case "EMAIL":
                        card.EmailAddresses.Add(new vCardEmailAddress(Unescape(value), types.Contains("X400") ? vCardEmailAddressType.X400 : vCardEmailAddressType.Internet));
                        break;
                    case "URL":
                        var websiteType = vCardWebsiteTypes.Default;
                        if (types.Contains("HOME")) websiteType |= vCardWebsiteTypes.Personal;
                        if (types.Contains("WORK")) websiteType |= vCardWebsiteTypes.Work;
                        card.Websites.Add(new vCardWebsite(Unescape(value), websiteType));
                        break;
                    case "NOTE":
                        card.Notes.Add(Unescape(value));
                        break;
                }
            }
            return card;
        }

        /// <summary>The logical lines: a line that begins with a space or tab continues the one before.</summary>
        private static IEnumerable<string> Unfold(string text)
        {
            var current = new StringBuilder();
            foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
            {
                if ((line.StartsWith(" ") || line.StartsWith("\t")) && current.Length > 0)
                {
                    current.Append(line.Substring(1));
                    continue;
                }
                if (current.Length > 0)
                    yield return current.ToString();
                current.Clear().Append(line);
            }
            if (current.Length > 0)
                yield return current.ToString();
        }

        /// <summary>The parts of a structured value, split at unescaped semicolons and unescaped.</summary>
        private static string[] Split(string value)
        {
            var parts = new List<string>();
            var part = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                {
                    part.Append(value[i]).Append(value[++i]);
                    continue;
                }
                if (value[i] == ';')
                {
                    parts.Add(Unescape(part.ToString()));
                    part.Clear();
                    continue;
                }
                part.Append(value[i]);
            }
            parts.Add(Unescape(part.ToString()));
            return parts.ToArray();
        }

        private static string Part(string[] parts, int index)
        {
            return index < parts.Length ? parts[index] : string.Empty;
        }

        private static string Unescape(string value)
        {
            var result = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                {
                    char next = value[++i];
                    result.Append(next == 'n' || next == 'N' ? "\n" : next.ToString());
                    continue;
                }
                result.Append(value[i]);
            }
            return result.ToString();
        }
    }
}
