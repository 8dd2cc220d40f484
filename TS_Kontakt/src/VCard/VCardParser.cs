/*
 * Reads one vCard from a stream when constructed, then exposes its name parts and maps the card
 * onto a ts_DataPersonal contact. ApplyVCardData overwrites the function, birth date and middle
 * names, and adds the card notes to the memo. It replaces the contact's addresses whenever the
 * card has any, and adds email, website and phone entries whose text matches no existing entry.
 * Salutations, communication types and countries are looked up in the shared BasicCache, with one
 * GetCommunicationEntryType overload per channel. Warnings and debug notes are collected and
 * returned in a check object, or null when nothing was recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Jalbeno.DataClasses.Personal;
using Thought.vCards;
using Jalbeno.Framework;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Framework.Extensions;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Kontakt.VCard
{
    /// <summary>
    /// This class parses a stream for vCard data.
    /// </summary>
    public class VCardParser
    {
        /// <summary>
        /// The card read once in the constructor; every other member reads from it, so one parser
        /// covers exactly one card.
        /// </summary>
        readonly vCard m_card;
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="stream">The stream to parse.</param>
        public VCardParser(Stream stream)
        {
            var vCardStandardReader = new vCardStandardReader();
            // The stream text is decoded with the windows-1252 code page; the StreamReader is not
            // disposed here, so the stream stays open for the caller.
            m_card = vCardStandardReader.Read(new StreamReader(stream, Encoding.GetEncoding("windows-1252")));
        }
        /// <summary>
        /// Returns the vCard you get from parsing a stream.
        /// </summary>
        /// <returns>A vCard object.</returns>
        public vCard GetVCard()
        {
            // Returns the same card instance that the other members read, so changes made to it
            // are seen by later calls such as ApplyVCardData.
            return m_card;
        }

        /// <summary>
        /// Returns the title you get from parsing a stream. The title can be: Herr, Frau, Firma,...
        /// </summary>
        /// <returns>A ts_DataAnrede object that is the title.</returns>
        public ts_DataAnrede ParseTitle()
        {
            // Salutations with empty names are dropped first, because an empty string is contained
            // in every prefix and would always match.
            var anreden = ts_evt.BasicCache.GetData_C<ts_DataAnrede_C>(BasicData.Anrede).Where(t => !string.IsNullOrEmpty(t.Name));
            // Takes the first salutation, in cache order, whose lower-cased name occurs anywhere
            // in the lower-cased name prefix; e.g. a prefix "Herr Dr." matches a salutation named
            // "Herr". Returns null when none matches.
            var title = anreden.FirstOrDefault(t => m_card.NamePrefix.ToLower().Contains(t.Name.ToLower()));
            return title;
        }

        /// <summary>
        /// Returns the family name you get from parsing a stream.
        /// </summary>
        /// <returns>A string that represents the family name.</returns>
        public string GetFamilyName()
        {
            return m_card.FamilyName;
        }

        /// <summary>
        /// Returns the given name you get from parsing a stream.
        /// </summary>
        /// <returns>A string that represents the given name.</returns>
        public string GetGivenName()
        {
            return m_card.GivenName;
        }

        /// <summary>
        /// Applies the vCard to a contact.
        /// </summary>
        /// <param name="contact">Contact as ts_DataPersonal object.</param>
        /// <returns>The messages with warings after importing in a ICheckObject object.</returns>
        public ICheckObjects ApplyVCardData(ts_DataPersonal contact)
        {
            // Collects warnings and debug notes; its count decides at the end whether a check
            // object or null is returned.
            var messages = new List<Message>();

            // The card title is written to the contact's function unconditionally, replacing
            // whatever value was there.
            contact.PFunktion = m_card.Title;
            // A null PersDetails is treated as missing write permission: memo, birth date and
            // middle names are skipped and a warning is recorded instead.
            if (contact.PersDetails == null)
            {
                messages.Add(new Message(MessageType.Warning, Jalbeno.Core.Forms.Properties.Resources.VCardParser_ApplyVCardData_WriteDetailsPermissionDeniedWarning));
            }
            else
            {
                // All card notes are joined with new lines into one text.
                var memo = m_card.Notes.JoinToString(Environment.NewLine);
                // The notes are passed to AddLine only when the joined text differs, ignoring
                // case, from the entire current memo; a memo that already equals exactly those
                // notes is left as it is.
                if (!string.Equals(memo, contact.PersDetails.Memo, StringComparison.OrdinalIgnoreCase))
                {
                    contact.PersDetails.Memo = contact.PersDetails.Memo.AddLine(memo);
                }
                // A warning is raised only when a birth date was already set and differs from the
                // card's; the card's value is written afterwards either way.
                if (contact.PersDetails.Geburtsdatum != null && contact.PersDetails.Geburtsdatum.Value != m_card.BirthDate)
                {
                    messages.Add(new Message(MessageType.Warning, Jalbeno.Core.Forms.Properties.Resources.VCardParser_ApplyVCardData_DateOfBirthDifferentWarning));
                }
                contact.PersDetails.Geburtsdatum = m_card.BirthDate;
                contact.PersDetails.MiddleNames = m_card.AdditionalNames;
            }

            /* Addresses */
            var addressDal = new ts_DataAddress_C(ts_evt.aktConnection, -100);
            // Running sort index that numbers imported addresses 0, 1, 2 and so on.
            var adrSort = 0;
            // Existing addresses are deleted and cleared only when the card brings at least one
            // address, so a card without addresses leaves them untouched.
            if (m_card.DeliveryAddresses.Count > 0 && contact.Adressen.Count > 0)
            {
                contact.Adressen.ForEach(a => a.Delete());
                contact.Adressen.Clear();
            }
            // Each delivery address becomes a new record from the address data layer, filled from
            // the card and parented to the contact. Because adrSort is increased inside the
            // projection, the numbering follows the order in which the projection is enumerated.
            contact.Adressen.AddRange(m_card.DeliveryAddresses.Select(a =>
                                                                          {
                                                                              var na = addressDal.GetNew();
                                                                              SetAddressByDeliveryAddress(a, na);
                                                                              na.Sort = adrSort;
                                                                              na.Parent = contact;
                                                                              adrSort++;
                                                                              return na;
                                                                          }));

            /* Communication entries */
            var pkdal = new ts_DataKom_C(ts_evt.aktConnection, -100);

            // E-Mail
            foreach (var emailAddress in m_card.EmailAddresses)
            {
                // An email is skipped when its address matches an existing entry's text via
                // EqualsIC; new entries are added to ComEntries inside the loop, so a repeated
                // address in the card is skipped as well.
                if (!contact.ComEntries.Any(c => c.Eintrag.EqualsIC(emailAddress.Address)))
                {
                    var communicationType = GetCommunicationEntryType(emailAddress.EmailType);
                    // Without a matching communication type, a debug message naming the address
                    // and its vCard type is recorded and the address is not imported.
                    if (communicationType == null)
                    {
                        messages.Add(new Message(MessageType.Debug, string.Format(Jalbeno.Kontakt.Properties.Resources.ContactService_SetDataByVCard_NoTypeForEmailvCardTypeFoundMessage, emailAddress.Address, emailAddress.EmailType)));
                        continue;
                    }
                    var comEntry = pkdal.GetNew();
                    comEntry.Eintrag = emailAddress.Address;
                    comEntry.PersKTyp = communicationType;
                    comEntry.Person = contact;
                    contact.ComEntries.Add(comEntry);
                }
            }

            // Internet
            foreach (var website in m_card.Websites)
            {
                // Websites follow the same rules as emails, matched on Url; their debug message
                // uses the same resource text as the email case.
                if (!contact.ComEntries.Any(c => c.Eintrag.EqualsIC(website.Url)))
                {
                    var communicationType = GetCommunicationEntryType(website.WebsiteType);
                    if (communicationType == null)
                    {
                        messages.Add(new Message(MessageType.Debug, string.Format(Jalbeno.Kontakt.Properties.Resources.ContactService_SetDataByVCard_NoTypeForEmailvCardTypeFoundMessage, website.Url, website.WebsiteType)));
                        continue;
                    }
                    var comEntry = pkdal.GetNew();
                    comEntry.Eintrag = website.Url;
                    comEntry.PersKTyp = communicationType;
                    comEntry.Person = contact;
                    contact.ComEntries.Add(comEntry);
                }
            }

            // Telephone
            foreach (var phoneNumber in m_card.Phones)
            {
                // Phones are matched on FullNumber, and the type lookup uses the phone flags.
                if (!contact.ComEntries.Any(c => c.Eintrag.EqualsIC(phoneNumber.FullNumber)))
                {
                    var communicationType = GetCommunicationEntryType(phoneNumber.PhoneType);
                    if (communicationType == null)
                    {
                        messages.Add(new Message(MessageType.Debug, string.Format(Jalbeno.Kontakt.Properties.Resources.ContactService_SetDataByVCard_NoTypeForPhonevCardTypeFoundMessage, phoneNumber.FullNumber, phoneNumber.PhoneType)));
                        continue;
                    }
                    var comEntry = pkdal.GetNew();
                    comEntry.Eintrag = phoneNumber.FullNumber;
                    comEntry.PersKTyp = communicationType;
                    comEntry.Person = contact;
                    contact.ComEntries.Add(comEntry);
                }
            }

            // Only when something was recorded is a check object built, holding the contact, a
            // caption containing its full name, and all messages; otherwise callers receive null.
            if (messages.Count > 0)
                return new CheckObject<ts_DataPersonal>(contact, string.Format(Resources.ContactService_SetDataByVCard_CheckObjectText, contact.Fullname), false, messages);
            else
                return null;
        }

        /// <summary>
        /// Gets the communication entry type for websites.
        /// </summary>
        /// <param name="websiteType">Type of the website.</param>
        /// <returns>The communication entry type.</returns>
        private ts_DataKomTyp GetCommunicationEntryType(vCardWebsiteTypes websiteType)
        {
            var type = ts_DataKomTyp.KomTyp.Internet;
            var typeComments = ts_evt.BasicCache.GetData_C<ts_DataKomTyp_C>(BasicData.PKomTyp).Where(t => t.KTyp == type).ToList();
            // Of the cached types of kind Internet, a single one is returned directly. With
            // several, the first one flagged default in Sort order is returned, or null if none is
            // flagged. With none, the result is null.
            if (typeComments.Count == 1)
                return typeComments.First();
            if (typeComments.Count != 0)
                return typeComments.OrderBy(a => a.Sort).FirstOrDefault(a => a.IsDefault);
            return null;
        }

        /// <summary>
        /// Gets the communication entry type for phone numbers.
        /// </summary>
        /// <param name="phoneType">Type of the phone.</param>
        /// <returns>The communication entry type.</returns>
        private ts_DataKomTyp GetCommunicationEntryType(vCardPhoneTypes phoneType)
        {
            // The Work flag selects commercial types; Fax takes precedence over Cellular when both
            // flags are set, and anything else maps to Undefiniert.
            var business = phoneType.IsFlaggedWith(vCardPhoneTypes.Work);
            ts_DataKomTyp.KomTyp type;
            if (phoneType.IsFlaggedWith(vCardPhoneTypes.Fax))
                type = ts_DataKomTyp.KomTyp.Telefax;
            else if (phoneType.IsFlaggedWith(vCardPhoneTypes.Cellular))
                type = ts_DataKomTyp.KomTyp.Mobile;
            else
                type = ts_DataKomTyp.KomTyp.Undefiniert;
            // Candidates must have the chosen kind and a commercial flag equal to business.
            var typeComments = ts_evt.BasicCache.GetData_C<ts_DataKomTyp_C>(BasicData.PKomTyp).Where(pkt => pkt.KTyp == type && pkt.IsCommercial == business);
            if (type == ts_DataKomTyp.KomTyp.Undefiniert)
            {
                // Only a business number with no commercial Undefiniert type falls back to all
                // Telefon types, whatever their commercial flag; e.g. a number flagged only Work
                // then gets the Telefon type with the lowest Sort.
                if (business && !typeComments.Any())
                    typeComments = ts_evt.BasicCache.GetData_C<ts_DataKomTyp_C>(BasicData.PKomTyp).Where(pkt => pkt.KTyp == ts_DataKomTyp.KomTyp.Telefon);
            }
            // Returns the candidate with the lowest Sort, or null when none remain.
            return !typeComments.Any() ? null : typeComments.OrderBy(t => t.Sort).First();
        }

        /// <summary>
        /// Gets the communication entry type for e-mail addresses.
        /// </summary>
        /// <param name="emailType">Type of the email.</param>
        /// <returns>The communication entry type.</returns>
        private ts_DataKomTyp GetCommunicationEntryType(vCardEmailAddressType emailType)
        {
            var type = ts_DataKomTyp.KomTyp.EMail;
            var typeComments = ts_evt.BasicCache.GetData_C<ts_DataKomTyp_C>(BasicData.PKomTyp).Where(t => t.KTyp == type).ToList();
            // Same selection as for websites, applied to the EMail kind: a single type is returned
            // directly, with several the first default one by Sort, and null otherwise.
            if (typeComments.Count == 1)
                return typeComments.First();
            if (typeComments.Count != 0)
                return typeComments.OrderBy(a => a.Sort).FirstOrDefault(a => a.IsDefault);
            return null;
        }

        /// <summary>
        /// Sets the address by delivery address.
        /// </summary>
        /// <param name="a">The delivery address gathered from a vCard.</param>
        /// <param name="na">The address to set values in.</param>
        private static void SetAddressByDeliveryAddress(vCardDeliveryAddress a, ts_DataAddress na)
        {
            // The country is matched by exact name against the cached countries and is left null
            // when no name matches.
            var country = ts_evt.BasicCache.GetData_C<ts_DataLand_C>(BasicData.Land).FirstOrDefault(c => c.Name == a.Country);
            na.Country = country;
            na.Ort = a.City;
            na.Plz = a.PostalCode;
            // The street is split on CRLF with empty lines removed, and the number of remaining
            // lines decides how it is mapped.
            var streetLines = a.Street.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // With no street lines, Str and Co keep their current values.
            if (streetLines.Length == 0)
                return;
            if (streetLines.Length == 1)
            {
                na.Str = streetLines[0];
                return;
            }
            // Two lines both go into Str, joined by a new line.
            if (streetLines.Length == 2)
            {
                na.Str = streetLines.JoinToString(Environment.NewLine);
                return;
            }
            // From three lines on, the first line goes to Co and the rest to Str; e.g. lines A, B
            // and C give Co = A and Str = B, a new line, then C.
            na.Co = streetLines.Take(1).First();
            na.Str = streetLines.Skip(1).JoinToString(Environment.NewLine);
        }
    }
}
