using System;
using System.IO;
using System.Linq;
using System.Text;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Thought.vCards;

namespace Jalbeno.Kontakt.VCard
{
    /// <summary>
    /// Erstellt eine Instanz der <see cref="Thought.vCards.vCard"/>-Klasse mit den Informationen von Adressen, Kommunikationseinträgen und Personendaten.
    /// </summary>
    public class VCardBuilder
    {
        private static readonly string ProductId;

        [NotNull] private readonly vCard m_card;

        /// <summary>
        /// Initialisiert den <see cref="VCardBuilder"/> statisch.
        /// </summary>
        static VCardBuilder()
        {
            var assemblyInformation = Core.ProgramInformation.FromEntryAssembly();
            var versionString = assemblyInformation.GetVersionString();
            // Computed once per process from the entry assembly's version and shared by all
            // builders.
            ProductId = "-//jalbeno.de/NONSGML jalbeno v" + versionString + "//DE";
        }

        /// <summary>
        /// Erstellt einen neuen <see cref="VCardBuilder"/>.
        /// </summary>
        public VCardBuilder()
        {
            m_card = new vCard { ProductId = ProductId };
        }

        /// <summary>
        /// Fügt eine Adresse hinzu.
        /// </summary>
        /// <param name="address">Die hinzuzufügende Adresse.</param>
        public void AddAddress([NotNull] IAddress address)
        {
            Requires.NotNull(address, "address");
            
            // An address is added only if at least one of c/o, street, postal code or city holds
            // text; the country alone is not enough.
            if (String.IsNullOrEmpty(address.Co) && String.IsNullOrEmpty(address.Str) && String.IsNullOrEmpty(address.Plz) && String.IsNullOrEmpty(address.Ort))
            {
                return;
            }

            m_card.DeliveryAddresses.Add(new vCardDeliveryAddress
            {
                AddressType = vCardDeliveryAddressTypes.Default,
                City = address.Ort,
                Country = address.LandLang,
                PostalCode = address.Plz,
                Street = address.Co.AddLine(address.Str),
            });
        }

        /// <summary>
        /// Fügt den angegeben Kommunikationseintag zur vCard hinzu.
        /// </summary>
        /// <param name="communicationEntry">Der hinzuzufügende Kommunikationseintrag.</param>
        public void AddComEntry([NotNull] ICommunicationEntry communicationEntry)
        {
            Requires.NotNull(communicationEntry, "communicationEntry");
            
            // Secret entries must never appear on a card that leaves the program.
            if (communicationEntry.IsSecret)
            {
                return;
            }

            // Sonstige and None entries have no vCard counterpart and are left out entirely.
            if (communicationEntry.CommunicationEntryType.KTyp == ts_DataKomTyp.KomTyp.Sonstige || communicationEntry.CommunicationEntryType.KTyp == ts_DataKomTyp.KomTyp.None)
            {
                return;
            }

            // Empty values are dropped before the type dispatch, so websites, e-mails and phones
            // all share this rule.
            if (String.IsNullOrEmpty(communicationEntry.Eintrag))
            {
                return;
            }

            if (communicationEntry.CommunicationEntryType.KTyp == ts_DataKomTyp.KomTyp.Webseite)
            {
                m_card.Websites.Add(new vCardWebsite(communicationEntry.Eintrag, communicationEntry.CommunicationEntryType.IsCommercial
                    ? vCardWebsiteTypes.Work : vCardWebsiteTypes.Personal));
                return;
            }

            if (communicationEntry.CommunicationEntryType.KTyp == ts_DataKomTyp.KomTyp.EMail)
            {
                m_card.EmailAddresses.Add(new vCardEmailAddress(communicationEntry.Eintrag, vCardEmailAddressType.Internet));
                return;
            }

            // Types without a phone mapping yield None; since (x & None) == None always holds,
            // such entries are never marked preferred once any phone exists, and the first one
            // added is.
            var phoneType = GetPhoneType(communicationEntry.CommunicationEntryType.KTyp);
            // The first entry of each phone kind is marked preferred; a later entry of the same
            // kind finds an existing phone whose flags already contain it. Example: a second
            // Cellular number gets only Cellular, while the first got Cellular | Preferred.
            if (m_card.Phones.All(p => (p.PhoneType & phoneType) != phoneType))
            {
                // Work is added after the preferred check, so a work number and a private number
                // of the same kind compete for one preferred flag.
                phoneType |= vCardPhoneTypes.Preferred;
            }

            if (communicationEntry.CommunicationEntryType.IsCommercial)
            {
                phoneType |= vCardPhoneTypes.Work;
            }

            var vcardPhone = new vCardPhone(communicationEntry.Eintrag, phoneType);
            m_card.Phones.Add(vcardPhone);
        }

        /// <summary>
        /// Erstellt den vCardPhoneType anhand des übergebenen CommunicationEntryType
        /// </summary>
        /// <param name="kTyp">Der KommunikationsTyp entsprechend des <see cref="Jalbeno.DataClasses.Personal.ts_DataKomTyp"/>.</param>
        /// <returns>Der erstellte VCardPhoneType.</returns>
        public static vCardPhoneTypes GetPhoneType(ts_DataKomTyp.KomTyp kTyp)
        {
            // Telefon and Telefon1 both count as voice; every other kind maps to None.
            switch (kTyp)
            {
                case ts_DataKomTyp.KomTyp.Telefon:
                case ts_DataKomTyp.KomTyp.Telefon1:
                    return vCardPhoneTypes.Voice;
                case ts_DataKomTyp.KomTyp.Fax:
                    return vCardPhoneTypes.Fax;
                case ts_DataKomTyp.KomTyp.Mobilfon:
                    return vCardPhoneTypes.Cellular;
                default:
                    return vCardPhoneTypes.None;
            }
        }

        /// <summary>
        /// Setzt die wichtigsten persönlichen Daten (Nachname, Vorname, zusätzliche Namen, Titel, formatierter Name).
        /// </summary>
        /// <param name="lastName">Der Nachname.</param>
        /// <param name="firstName">Der Vorname.</param>
        /// <param name="additionalNames">Zusätzliche Namen.</param>
        /// <param name="namePrefix">Der Namenstitel</param>
        /// <param name="formattedName">Der volle formatierte Name.</param>
        public void SetName(string lastName, string firstName, string additionalNames, string namePrefix, string formattedName)
        {
            m_card.FamilyName = lastName;
            m_card.GivenName = firstName;
            m_card.FormattedName = formattedName;
            m_card.AdditionalNames = additionalNames;
            m_card.NamePrefix = namePrefix;
        }

        /// <summary>
        /// Fügt das Revisionsdatum hinzu.
        /// </summary>
        public void AddRev()
        {
            // Local time of the call; call it last if the revision should reflect the finished
            // card.
            m_card.RevisionDate = DateTime.Now;
        }

        /// <summary>
        /// Fügt die Unique Id hinzu.
        /// </summary>
        /// <param name="uniqueId">Die Id.</param>
        public void AddUniqueId(string uniqueId)
        {
            m_card.UniqueId = uniqueId;
        }


        /// <summary>
        /// Setzt die zusätzlichen persönlichen Daten (Geburtsdatum, Notiz, Funktion).
        /// </summary>
        /// <param name="birthdate">Das Geburtsdatum.</param>
        /// <param name="notetext">Der Notiztext.</param>
        /// <param name="function">Die Funktion.</param>
        public void SetPersonDetails(DateTime? birthdate, string notetext, string function)
        {
            // Without a value the birthday already on the card is kept.
            if (birthdate.HasValue)
            {
                m_card.BirthDate = birthdate.Value;
            }
            // The note is added even when null or empty, and each call appends another note.
            m_card.Notes.Add(notetext);
            m_card.Title = function;
        }

        /// <summary>
        /// Speichert die vCard-Informationen auf den übergebenen Steam.
        /// </summary>
        /// <param name="stream">Der zu schreibende Stream.</param>
        public void SaveToStream(Stream stream)
        {
            // The writer is flushed but not disposed, so the caller keeps ownership of the stream
            // and it stays open after saving.
            var writer = new StreamWriter(stream, Encoding.GetEncoding(1252));

            vCardWriter m_writer = new vCardStandardWriter();

            // The charset name passed here must match the encoding of the StreamWriter above, or
            // readers decode the card wrongly.
            m_writer.Write(m_card, writer, "windows-1252");

            writer.Flush();
        }

        /// <summary>
        /// Gibt die Instanz der <see cref="Thought.vCards.vCard"/>-Klasse zurück.
        /// </summary>
        /// <returns>Die erstellte Instanz der <see cref="Thought.vCards.vCard"/>-Klasse.</returns>
        public vCard GetVCard()
        {
            // Returns the live instance, so later Add and Set calls still change it.
            return m_card;
        }
    }
}
