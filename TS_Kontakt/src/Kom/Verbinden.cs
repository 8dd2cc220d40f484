/*
 * Starts a contact action for a person based on the communication type of an entry: dialling
 * through TAPI, a template dialog for faxes, an e-mail through the mailer service, opening a web
 * address, or building a Word letter. Auto is the entry point. It checks for a missing number or
 * address and asks for a subject for e-mails and letters. It then dispatches to Tel, eMail, Web or
 * Brief and records a note for e-mails and letters. Brief chooses between typing into Word
 * bookmarks directly and an Aspose-based merge that saves through the document output service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.Documents;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.Converter.Contact;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Forms;
using Jalbeno.Kontakt.Properties;
using KomTyp = Jalbeno.DataClasses.Personal.ts_DataKomTyp.KomTyp;

namespace Jalbeno.Kontakt.Kom
{
  public static class Verbinden
  {
    /// <summary>
    /// Maps template bookmark names to the field keys that LetterConverter resolves. The map is
    /// passed to CreateBookmarkMergedDocument in the Aspose path.
    /// </summary>
    private static readonly IDictionary<string, string> LetterKeyLookup = new Dictionary<string, string>
                                                                            {
                                                                              {"Adresse", "addressee"},
                                                                              {"Ansprache", "salutation"},
                                                                              {"Betreff", "subject"},
                                                                              {"Nachname", "name"},
                                                                              {"Vorname", "firstname"},
                                                                              {"Anrede", "personalsalutation"},
                                                                              {"AdrAnrede", "adresssalutation"},
                                                                              {"co", "address.co"},
                                                                              {"Strasse", "address.street"},
                                                                              {"Plz", "address.zipcode"},
                                                                              {"Ort", "address.city"},
                                                                              {"Land", "address.country"},
                                                                              {"Fax", "fax"},
                                                                              {"Name1", "primarycontact.lastname"},
                                                                              {"Name2", "primarycontact.firstname"},
                                                                              {"FaxPrimaerKontakt", "primarycontact.faxcom"},
                                                                              {"KundenNr", "supplementarydata$KundenNr"}
                                                                            };

    /// <summary>
    /// Percent-escapes applied by String2Url. "%" is listed first so that the escapes added by
    /// later entries are not encoded again. Umlauts map to single-byte escapes, for example "ä" to
    /// "%E4", not to UTF-8 sequences.
    /// </summary>
    private static readonly IDictionary<string, string> UrlReplacementsLookup = new Dictionary<string, string>
                                                                                  {
                                                                                    {"%", "%25"},
                                                                                    {"\r\n", "%0D%0A"},
                                                                                    {" ", "%20"},
                                                                                    {"!", "%21"},
                                                                                    {"#", "%23"},
                                                                                    {"*", "%2A"},
                                                                                    {"/", "%2F"},
                                                                                    {"<", "%3C"},
                                                                                    {">", "%3E"},
                                                                                    {"?", "%3F"},
                                                                                    {"Ä", "%C4"},
                                                                                    {"ä", "%E4"},
                                                                                    {"Ö", "%D6"},
                                                                                    {"ö", "%F6"},
                                                                                    {"Ü", "%DC"},
                                                                                    {"ü", "%FC"},
                                                                                    {"ß", "%DF"}
                                                                                  };

    /// <summary>
    /// Delegates with an empty subject, so e-mails and letters go on to prompt for one.
    /// </summary>
    public static void Auto(ts_DataKom kom,
                            ts_DataPersonal p)
    {
      Auto(kom, p, string.Empty);
    }

    /// <summary>
    ///   if kom.ktyp=0, 1 or 10 => Telefonieren
    ///   if kom.ktyp=20 => Telefax
    ///   if kom.ktyp=50 => eMail
    ///   if kom.ktyp=60 => www
    ///   if kom.ktyp=1000 => Briefdruck
    /// </summary>
    /// <param name="kom"> </param>
    /// <param name="p"> </param>
    /// <param name="subject"> </param>
    public static void Auto(ts_DataKom kom,
                            ts_DataPersonal p,
                            string subject)
    {
      var ktyp = kom.PersKTyp.KTyp;
      // Created before the type checks but used only to add a note after an e-mail or letter.
      var note = new ts_DataPersNotiz_C(ts_evt.aktConnection, -1);
      var messageService = Dependency.Resolve<IMessageService>();

      // Empty phone or web entries end silently. An empty fax number, e-mail address or letter
      // address prompts the user, and answering Yes continues with the empty value.
      if (ktyp == KomTyp.Telefon ||
          ktyp == KomTyp.Handy ||
          ktyp == KomTyp.Sonstiges)
      {
        if (kom.Eintrag == string.Empty)
        {
          return;
        }
      }
      else if (ktyp == KomTyp.Telefax)
      {
        if (kom.Eintrag == string.Empty)
        {
          MessageServiceResult result =
            messageService.AskYesNoQuestion(
              Resources.Verbinden_Auto_FaxNumberMissing_Message,
              Resources.Verbinden_Auto_FaxNumberMissing_Caption);
          if (result == MessageServiceResult.No)
          {
            return;
          }
        }
      }
      else if (ktyp == KomTyp.eMail)
      {
        if (kom.Eintrag == string.Empty)
        {
          MessageServiceResult result =
            messageService.AskYesNoQuestion(
              Resources.Verbinden_Auto_EmailAddressMissing_Message,
              Resources.Verbinden_Auto_EmailAddressMissing_Caption);
          if (result == MessageServiceResult.No)
          {
            return;
          }
        }
      }
      else if (ktyp == KomTyp.WWW)
      {
        if (kom.Eintrag == string.Empty)
        {
          return;
        }
      }
      else if (ktyp == KomTyp.Briefdruck)
      {
        if (p.Adresse == string.Empty)
        {
          MessageServiceResult result =
            messageService.AskYesNoQuestion(
              Resources.Verbinden_Auto_AddressMissing_Message,
              Resources.Verbinden_Auto_AddressMissing_Caption);
          if (result == MessageServiceResult.No)
          {
            return;
          }
        }
      }

      // Cancelling the subject prompt ends here without sending the e-mail or printing the letter.
      var cancel = false;
      // Only an empty subject triggers the prompt, and only for letters and e-mails; a fax hands
      // its subject, even an empty one, to the template dialog.
      if (subject == string.Empty &&
          (ktyp == KomTyp.Briefdruck ||
           ktyp == KomTyp.eMail))
      {
        subject = GetSubject(out cancel);
        if (cancel)
        {
          return;
        }
      }

      frmVorlagenAuswahl vorlagen;

      // Communication types not listed below are ignored, and nothing further happens for them.
      switch (ktyp)
      {
        case KomTyp.Telefon:
          Tel(kom.Eintrag,
              p.Nachname);
          break;
        case KomTyp.Handy:
          Tel(kom.Eintrag,
              p.Nachname);
          break;
        case KomTyp.Sonstiges:
          Tel(kom.Eintrag,
              p.Nachname);
          break;
        case KomTyp.Telefax:
          vorlagen = new frmVorlagenAuswahl(kom, p) { Subject = subject };
          vorlagen.ShowDialog();
          break;
        case KomTyp.eMail:
          // The body consists only of the person's salutation followed by a newline.
          eMail(kom.Eintrag, subject, p.Ansprache + Environment.NewLine);

          // A note is added only for a non-empty subject, so accepting an empty subject in the
          // prompt leaves no note. The category argument is 1 here and 3 for letters.
          if (subject != string.Empty)
          {
            note.AddNotiz(p, 1, subject);
          }
          break;
        case KomTyp.WWW:
          Web(kom.Eintrag);
          break;
        case KomTyp.Briefdruck:
          // No template is passed, so Brief always takes the direct Word path for letters started
          // from Auto.
          Brief(p.Adresse, p.Ansprache, subject, null, p);

          if (subject != string.Empty)
          {
            note.AddNotiz(p, 3, subject);
          }
          break;
      }
    }

    /// <summary>
    /// Prepends ts_evt.TelPrefix and asks TAPI to place the call. An empty number does nothing, and
    /// any failure, including a missing TAPI32.DLL, is swallowed without notice to the caller.
    /// </summary>
    public static void Tel(string tel,
                           string name)
    {
      if (tel != string.Empty)
      {
        try
        {
          tapiRequestMakeCall(ts_evt.TelPrefix + tel, "jalbeno", name, string.Empty);
        }
        catch
        {
        }
      }
    }

    [DllImport("TAPI32.DLL")]
    private static extern long tapiRequestMakeCall(string dest,
                                                   string appName,
                                                   string calledParty,
                                                   string comment);

    /// <summary>
    /// Replaces each key in turn across the whole string and relies on the entries being applied in
    /// their listed order. For example, "a b%" becomes "a b%25" after the "%" entry and then
    /// "a%20b%25" after the space entry.
    /// </summary>
    public static string String2Url(string url)
    {
      return UrlReplacementsLookup.Aggregate(url, (current, replacement) => current.Replace(replacement.Key, replacement.Value));
    }

    public static void eMail(string address,
                             string subject,
                             string body)
    {
      // The mailer is resolved from the dependency container on every call; the address, subject
      // and body are passed through unchanged.
      var mls = Dependency.Resolve<IMailerService>();
      mls.SendMailTo(address, subject: subject, body: body);
    }

    private static string GetSubject(out bool cancel)
    {
      // Returns the typed text and reports through cancel whether the box was dismissed; Auto
      // stops when cancel is set.
      return InputBox.ShowInputBox(string.Empty, Resources.Verbinden_GetSubject_SubjectPromptMessage,
                                   Resources.Verbinden_GetSubject_SubjectPromptLabel, out cancel);
    }

    public static void Web(string address)
    {
      if (address.StartsWith("www.", StringComparison.CurrentCultureIgnoreCase) ||
          address.StartsWith("http", StringComparison.CurrentCultureIgnoreCase))
      {
        try
        {
          Process.Start(address);
        }
        catch
        {
        }
      }
    }

    [Localizable(false)]
    public static void CreateWordLetterByCom(ZusatzDatenBrief zdb,
                                             ts_DataTemplate dokVorlage,
                                             ts_DataPersonal personalObject)
    {
      // Uses the template's document path when a template is given and otherwise opens a blank
      // document.
      var word = Dependency.Resolve<Word>();

      if (dokVorlage != null)
      {
        word.AddNewDocument(dokVorlage.GetDokPath());
      }
      else
      {
        word.AddNewDocument();
      }

      // "Start" is selected first. The result of selecting "Adresse" is not checked, so the
      // address header is typed at the current selection whether or not that bookmark exists.
      word.SelectBookmark("Start");
      word.SelectBookmark("Adresse");
      word.TypeText(zdb.AdressKopf);
      // Each remaining field is typed only when its bookmark exists, so a template may leave out
      // any of them.
      if (word.SelectBookmark("Ansprache"))
      {
        word.TypeText(zdb.BriefAnrede);
      }
      if (word.SelectBookmark("Betreff"))
      {
        word.TypeText(zdb.Subject);
      }
      if (word.SelectBookmark("Anrede"))
      {
        word.TypeText(personalObject.AnsprachePersoenlich);
      }
      if (word.SelectBookmark("AdrAnrede"))
      {
        word.TypeText(personalObject.AnschriftAnrede);
      }
      if (word.SelectBookmark("Nachname"))
      {
        word.TypeText(personalObject.Nachname);
      }
      if (word.SelectBookmark("Vorname"))
      {
        word.TypeText(personalObject.Vorname);
      }
      if (word.SelectBookmark("Name1"))
      {
        word.TypeText(personalObject.PrimaerFirma.Nachname);
      }
      if (word.SelectBookmark("Name2"))
      {
        word.TypeText(personalObject.PrimaerFirma.Vorname);
      }
      if (word.SelectBookmark("co"))
      {
        word.TypeText(personalObject.PrimaerAdresse.Co);
      }
      if (word.SelectBookmark("Strasse"))
      {
        word.TypeText(personalObject.PrimaerAdresse.Str);
      }
      if (word.SelectBookmark("Plz"))
      {
        word.TypeText(personalObject.PrimaerAdresse.Plz);
      }
      if (word.SelectBookmark("Ort"))
      {
        word.TypeText(personalObject.PrimaerAdresse.Ort);
      }
      if (word.SelectBookmark("Land"))
      {
        word.TypeText(personalObject.PrimaerAdresse.Land);
      }
      if (word.SelectBookmark("Faxnummer"))
      {
        word.TypeText(personalObject.Fax);
      }
      if (word.SelectBookmark("FaxPrimaerKontakt"))
      {
        word.TypeText(personalObject.FaxParentFirma);
      }
      if (word.SelectBookmark("KundenNr"))
      {
        // Starts from the primary company's "KundenNr" supplementary entry; the value stays empty
        // when that entry is missing.
        var value = string.Empty;

        var zusatzDatenKundenNr = personalObject.PrimaerFirma.ZusatzDaten.FirstOrDefault(a => a.Bezeichnung == "KundenNr");
        if (zusatzDatenKundenNr != null)
        {
          value = zusatzDatenKundenNr.ZDValue;
        }

        if (!string.IsNullOrEmpty(value))
        {
          zusatzDatenKundenNr = personalObject.ZusatzDaten.FirstOrDefault(a => a.Bezeichnung == "KundenNr");
          if (zusatzDatenKundenNr != null)
          {
            value = zusatzDatenKundenNr.ZDValue;
          }
        }

        word.TypeText(value);
      }

      word.Activate();
    }

    /// <summary>
    /// Builds a Letter with the person as addressee and the logged-in user's person as sender. The
    /// document output service then calls saveAction with the file name to write the Docx to.
    /// </summary>
    private static void CreateWordLetterByAspose(ZusatzDatenBrief letterData,
                                                 ts_DataTemplate template,
                                                 ts_DataPersonal person)
    {
      var letter = new Letter
                     {
                       AddresseeContact = person,
                       LetterInfos = letterData,
                       SenderContact = ts_evt.Security.User.PersObject
                     };

      var documentHandler = Dependency.Resolve<IDocumentOutputService>();
      documentHandler.SaveDocument(ts_FileTools.FileFormat.Docx, Resources.Verbinden_CreateWordLetterByAspose_LetterAreaName,
                                      evaluationKeyword: person.Suchname,
        saveAction: name =>
          {
            var converter = new LetterConverter(letter);

            var imageFieldConverter = new ImageFieldConverter<ts_DataPersonal>
                                        (new[] { person }, new PersonImageGetter());

            string templatePath = template.GetDokPath();

            string saveName = name;

            // Bookmark templates are filled through LetterKeyLookup. Other templates get a
            // table-capable mail merge with "Person" as its name and an image converter that takes
            // pictures from this one person.
            if (template.IsBookmarkType)
            {
              WordTools.CreateBookmarkMergedDocument(saveName, templatePath, converter
                                                       , LetterKeyLookup);
            }
            else
            {
              WordTools.CreateMailMergeWithTablesDocument(saveName, templatePath, "Person", converter,
                                                            new LetterConverterFactory(), imageFieldConverter);
            }
          }
        );
    }

    /// <summary>
    /// Bundles address, salutation and subject into ZusatzDatenBrief. With no template or a
    /// bookmark template, Word is filled directly; any other template goes through the Aspose
    /// merge. For example, Auto passes null, so its letters always open in Word.
    /// </summary>
    public static void Brief(string adresse,
                             string ansprache,
                             string subject,
                             ts_DataTemplate dokVorlage,
                             ts_DataPersonal person)
    {
      var zdb = new ZusatzDatenBrief(adresse, ansprache) { Subject = subject };

      if (dokVorlage == null || dokVorlage.IsBookmarkType)
      {
        CreateWordLetterByCom(zdb, dokVorlage, person);
      }
      else
      {
        CreateWordLetterByAspose(zdb, dokVorlage, person);
      }
    }
  }
}
