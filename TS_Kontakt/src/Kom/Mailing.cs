/*
 * Sends one message to a list of contacts by mail, or records it as a letter, and builds the RTF
 * data source that a Word mail merge reads for the letter recipients. The flags Mailen, Faxen,
 * Letter and FaxenISTletter are shared by Data2Rtf and Send and decide, per contact, which channel
 * applies, with mail checked first. Data2Rtf writes the contacts that will not be mailed into the
 * file named by LetterSourceFile, and LetterVerbinden then opens that same file in Word as the
 * merge source and places merge fields at bookmarks. MailOK must run before SendTestMail or Send,
 * because it creates the SMTP client both of them use.
 */
using System.ComponentModel;
using System;
using System.Linq;
using System.IO;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Mail;
using Jalbeno.Writer;

namespace Jalbeno.Kontakt.Kom
{
  public class Mailing
  {
		#region private Variablen

	  /// <summary>
	  /// Cached Word instance; the Word property replaces it when it is no longer alive, but
	  /// LetterTextInsert reads this field directly, so the property must have filled it first.
	  /// </summary>
	  private Word m_word;

    /// <summary>
    /// Created by MailOK and used by SendTestMail, Send and the closing Quit in Send.
    /// </summary>
    private Smtp m_smtp;
    /// <summary>
    /// Contacts handled by Data2Rtf and Send, given in the constructor or through DataClass.
    /// </summary>
    private ts_DataPersonal[] m_DataClass;
    /// <summary>
    /// Extra field types; each one adds a merge-source column after the 16 fixed ones.
    /// </summary>
    private ts_DataPersZusatzTyp[] m_ZusatzData;
    private bool m_mailen;		
    private bool m_faxen;
    private bool m_doLetter;		
    private bool m_faxenISTletter;

    private MailConnection m_mail_Connection;
    /// <summary>
    /// Recreated at the start of every Send call and used to record one note per delivered contact.
    /// </summary>
    private ts_DataPersNotiz_C NotizDAL;
    private string m_Subject = string.Empty;

    private string m_Body = string.Empty;
    private string m_MailFile = string.Empty;
    private string m_FaxFile = string.Empty;
    private string m_letterFile = string.Empty;
    /// <summary>
    /// Path of the merge-source RTF; stays empty until LetterSourceFile first needs it.
    /// </summary>
    private string m_letterSourceFile = string.Empty;

    #endregion private Variablen

    #region Properties

    public string FaxFile
		{
			get { return m_FaxFile; }
			set { m_FaxFile = value; }
		}
		public string LetterFile
		{
			get { return m_letterFile; }
			set { m_letterFile = value; }
		}
		/// <summary>
		/// Names the file lazily on first read and then keeps the same path, so WriteRTF and
		/// LetterVerbinden refer to one file.
		/// </summary>
		public string LetterSourceFile
		{
			get 
			{ 
				if (string.IsNullOrEmpty(m_letterSourceFile))
				{
					m_letterSourceFile = MakeLetterSourceFile();						
				}
				return m_letterSourceFile; 
			}
			set { m_letterSourceFile = value; }
		}

		/// <summary>
		/// Hands out the cached instance while IsAlive reports true, otherwise resolves a new Word
		/// from the dependency container and caches it.
		/// </summary>
		public Word Word
    {
      get
      {        
        if (m_word != null && m_word.IsAlive())
        {
          return m_word;
        }

        m_word = Dependency.Resolve<Word>();              
        
        return m_word;
      }
      set
      {
        m_word = value;
      }
    }

    public bool FaxenISTletter
		{
      get { return m_faxenISTletter; }
      set { m_faxenISTletter = value; }
    }

    public bool Letter
    {
      get { return m_doLetter; }
      set { m_doLetter = value; }
    }

    public bool Faxen
    {
      get { return m_faxen; }
      set { m_faxen = value; }
    }

    public bool Mailen
    {
      get { return m_mailen; }
      set { m_mailen = value; }
    }

    public string Subject
    {
     get { return m_Subject; }
      set { m_Subject = value; }
    }

    public string Body
    {
      get { return m_Body; }
      set { m_Body = value; }
    }

    public string MailFile
    {
      get { return m_MailFile; }
      set { m_MailFile = value; }
    }

    public MailConnection Mail_Connection
	  {
      get { return m_mail_Connection; }
      set { m_mail_Connection = value; }
    }

    public ts_DataPersonal[] DataClass
    {
      get { return m_DataClass; }
      set { m_DataClass = value; }
    }

    public ts_DataPersZusatzTyp[] ZusatzData
	  {
      get { return m_ZusatzData; }
      set { m_ZusatzData = value; }
    }

	#endregion Properties
	#region Constructors

  /// <summary>
  /// Only the contacts and connection are set; all four channel flags start as false until the
  /// caller sets them.
  /// </summary>
  public Mailing(ts_DataPersonal[] d, MailConnection mc)
  {
    m_mail_Connection = mc;
    m_DataClass = d;
  }

	#endregion Constructors
	#region public Funktions/Methods

  /// <summary>
  /// GetTempFileName creates an empty .tmp file and returns its path; the last three characters are
  /// swapped, e.g. "tmp4A1B.tmp" becomes "tmp4A1B.rtf", while the .tmp file itself stays on disk.
  /// </summary>
  [Localizable(false)]
  public string MakeLetterSourceFile()
  {
    string tmp = Path.GetTempFileName();
    return tmp.Substring(0, tmp.Length - 3) + "rtf";      
  }

	/// <summary>
  /// Erzeugen der Datei für die Datenquelle der Serienbriefdatei
  /// </summary>
  public void MakeTempRTF()
  {
    // Writes a header row plus one empty row, so Word can open a data source with all field names
    // even before any contact data exists.
    Reportelement re = new Reportelement(OutputType.RTF, PaperSize.A4);        
    Tableelement tb = MakeTab(2);

    WriteRTF(re, tb);
  }

  /// <summary>
  /// Treats a null extra-field list as zero extra columns.
  /// </summary>
  private int ZusatzDatenCount()
  {
    if (m_ZusatzData != null)
	  {
	    return m_ZusatzData.Length;
	  }
	  else
	  {
	    return 0;
	  }
  }

	[Localizable(false)]
  private Tableelement MakeTab(int anz)
  {
    // The second argument is the column count and the third the row count, e.g. 3 extra field
    // types and anz 2 give 19 columns by 2 rows; row 0 holds the field names.
    Tableelement tb = new Tableelement(OutputType.RTF, 16 + ZusatzDatenCount(), anz);
    
    tb.set_ColumnWidth(0, 4);
    tb.set_ColumnWidth(1, 4);
    tb.set_ColumnWidth(2, 4);
    tb.set_ColumnWidth(4, 1);
    tb.Border = 1;
		
		//ACHTUNG: die Reihenfolge in der Serienbriefverknüpfung (Word), 
		//muss die gleiche sein wie die des Datenquellenobjekts (Columns)
		tb.Add(0, 0, new Textelement(OutputType.RTF, "Vorname", string.Empty, 0, string.Empty));
    tb.Add(1, 0, new Textelement(OutputType.RTF, "Nachname", string.Empty, 0, string.Empty));
    tb.Add(2, 0, new Textelement(OutputType.RTF, "Titel", string.Empty, 0, string.Empty));
    tb.Add(3, 0, new Textelement(OutputType.RTF, "Adresse", string.Empty, 0, string.Empty));
    tb.Add(4, 0, new Textelement(OutputType.RTF, "AdrAnrede", string.Empty, 0, string.Empty));
    tb.Add(5, 0, new Textelement(OutputType.RTF, "Anrede", string.Empty, 0, string.Empty));
    tb.Add(6, 0, new Textelement(OutputType.RTF, "BriefAnrede", string.Empty, 0, string.Empty));
    tb.Add(7, 0, new Textelement(OutputType.RTF, "Faxnummer", string.Empty, 0, string.Empty));

    tb.Add(8, 0, new Textelement(OutputType.RTF, "Name1", string.Empty, 0, string.Empty));
    tb.Add(9, 0, new Textelement(OutputType.RTF, "Name2", string.Empty, 0, string.Empty));
    tb.Add(10, 0, new Textelement(OutputType.RTF, "co", string.Empty, 0, string.Empty));
    tb.Add(11, 0, new Textelement(OutputType.RTF, "Strasse", string.Empty, 0, string.Empty));
    tb.Add(12, 0, new Textelement(OutputType.RTF, "Plz", string.Empty, 0, string.Empty));
    tb.Add(13, 0, new Textelement(OutputType.RTF, "Ort", string.Empty, 0, string.Empty));
    tb.Add(14, 0, new Textelement(OutputType.RTF, "Land", string.Empty, 0, string.Empty));
    tb.Add(15, 0, new Textelement(OutputType.RTF, "FaxPrimaerKontakt", string.Empty, 0, string.Empty));
		// Extra columns follow in the order of m_ZusatzData, using each type's Bez as the header
		// name.
		for (int i = 0; i < ZusatzDatenCount(); i++)
	  {
      tb.Add(16 + i, 0, new Textelement(OutputType.RTF, m_ZusatzData[i].Bez, string.Empty, 0, string.Empty));                
	  }
    return tb;
  }

  /// <summary>
  /// Overwrites the source file with the rendered page in the platform default encoding; an
  /// IOException is swallowed, so the caller gets no sign that the file was not written.
  /// </summary>
  private void WriteRTF(Reportelement re, Tableelement tb)
  {
    re.Add(tb);

    try
    {
      StreamWriter sw = new StreamWriter(LetterSourceFile, false, System.Text.Encoding.Default);
      sw.Write(re.getPage());
      sw.Close();
    }
    catch (IOException)
    {
    }
  }

  /// <summary>
  /// Returns true only when at least one contact row was written; false covers both an empty
  /// selection and a null contact list, where no file is written at all.
  /// </summary>
  [Localizable(false)]
  public bool Data2Rtf()
  {    
    var clsData = new System.Collections.ArrayList();
    bool leer = false;

    if (m_DataClass != null)
    {
      // Contacts that will get a mail, or a real fax when FaxenISTletter is off, are skipped; &&
      // binds tighter than ||, so a contact is added if Letter is on with a non-empty address, or
      // FaxenISTletter is on with a non-empty fax.
      for (int i = 0; i < m_DataClass.Length; i++)
      {
        // Prüfung letter
				if (m_mailen && HasMailAddress(m_DataClass[i]))
				{
				}
				else if (m_faxen && m_DataClass[i].Fax != "" && !m_faxenISTletter)
				{
				}
        else if (m_doLetter && m_DataClass[i].Adresse.Length > 0		
					|| 
					m_faxenISTletter && m_DataClass[i].Fax.Length > 0)
        {            
          clsData.Add(m_DataClass[i]);          
        }        
      }

      Reportelement re = new Reportelement(OutputType.RTF, PaperSize.A4);

      Tableelement tb;
      
      // With no letter recipients, a single sample row is written, so the merge document still
      // gets values for every fixed field.
      if (clsData.Count == 0)
      {
        leer = false;
        tb = MakeTab(2);
        tb.Add(0, 1, new Textelement(OutputType.RTF, "Max", string.Empty, 0, "000000000")); 
        tb.Add(1, 1, new Textelement(OutputType.RTF, "Muster", string.Empty, 0, "000000000")); 
        tb.Add(2, 1, new Textelement(OutputType.RTF, "Dr. ", string.Empty, 0, "000000000")); 
        tb.Add(3, 1, new Textelement(OutputType.RTF, "Herrn" + Environment.NewLine + "Max Muster" + Environment.NewLine + "Musterweg 1" + Environment.NewLine + "12345 Musterhausen", string.Empty, 0, "000000000"));
        tb.Add(4, 1, new Textelement(OutputType.RTF, "Herrn", string.Empty, 0, "000000000"));
        tb.Add(5, 1, new Textelement(OutputType.RTF, "Herr", string.Empty, 0, "000000000"));
        tb.Add(6, 1, new Textelement(OutputType.RTF, "Sehr geehrter Herr Muster", string.Empty, 0, "000000000"));
        tb.Add(7, 1, new Textelement(OutputType.RTF, "1234567", string.Empty, 0, "000000000"));
        tb.Add(8, 1, new Textelement(OutputType.RTF, "PrimärKontakt.Name1", string.Empty, 0, string.Empty));
        tb.Add(9, 1, new Textelement(OutputType.RTF, "PrimärKontakt.Name2", string.Empty, 0, string.Empty));
        tb.Add(10, 1, new Textelement(OutputType.RTF, "PrimärKontakt.co", string.Empty, 0, string.Empty));
        tb.Add(11, 1, new Textelement(OutputType.RTF, "PrimärKontakt.Strasse", string.Empty, 0, string.Empty));
        tb.Add(12, 1, new Textelement(OutputType.RTF, "PrimärKontakt.Plz", string.Empty, 0, string.Empty));
        tb.Add(13, 1, new Textelement(OutputType.RTF, "PrimärKontakt.Ort", string.Empty, 0, string.Empty));
        tb.Add(14, 1, new Textelement(OutputType.RTF, "PrimärKontakt.Land", string.Empty, 0, string.Empty));
        tb.Add(15, 1, new Textelement(OutputType.RTF, "FaxPrimaerKontakt", string.Empty, 0, string.Empty));        
      }
      else
      {
        leer = true;
        // One header row plus one row per selected contact, e.g. 3 contacts give 4 rows, with
        // contact i in row i + 1.
        tb = MakeTab(clsData.Count + 1);

        //den uebergebenen Personen die Tabelle in einer Schleife bilden
        for (int i = 0; i < clsData.Count; i++)
        {
          var curPerson = (ts_DataPersonal)clsData[i];
          
					// Column indexes must match the header order built in MakeTab, because Word
					// binds merge fields by those header names.
					tb.Add(0, i + 1, new Textelement(OutputType.RTF, curPerson.Vorname, string.Empty, 0, "000000000"));
          tb.Add(1, i + 1, new Textelement(OutputType.RTF, curPerson.Nachname, string.Empty, 0, "000000000"));
          tb.Add(2, i + 1, new Textelement(OutputType.RTF, curPerson.Titel, string.Empty, 0, "000000000"));
          tb.Add(3, i + 1, new Textelement(OutputType.RTF, curPerson.Adresse, string.Empty, 0, "000000000"));
          tb.Add(4, i + 1, new Textelement(OutputType.RTF, curPerson.AnschriftAnrede, string.Empty, 0, "000000000"));
          tb.Add(5, i + 1, new Textelement(OutputType.RTF, curPerson.Anrede, string.Empty, 0, "000000000"));
          tb.Add(6, i + 1, new Textelement(OutputType.RTF, curPerson.AnsprachePrimaer, string.Empty, 0, "000000000"));
          tb.Add(7, i + 1, new Textelement(OutputType.RTF, curPerson.Fax, string.Empty, 0, "000000000"));
          // Columns 8 to 15 come from the contact's PrimaerFirma, matching the Name1 to
          // FaxPrimaerKontakt headers.
          tb.Add(8, i + 1, new Textelement(OutputType.RTF, curPerson.PrimaerFirma.Vorname, string.Empty, 0, "000000000"));
          tb.Add(9, i + 1, new Textelement(OutputType.RTF, curPerson.PrimaerFirma.Nachname, string.Empty, 0, "000000000"));
          tb.Add(10, i + 1, new Textelement(OutputType.RTF, curPerson.PrimaerFirma.Co, string.Empty, 0, "000000000"));
          tb.Add(11, i + 1, new Textelement(OutputType.RTF, curPerson.PrimaerFirma.Str, string.Empty, 0, "000000000"));
          tb.Add(12, i + 1, new Textelement(OutputType.RTF, curPerson.PrimaerFirma.PLZ, string.Empty, 0, "000000000"));
          tb.Add(13, i + 1, new Textelement(OutputType.RTF, curPerson.PrimaerFirma.Ort, string.Empty, 0, "000000000"));
          tb.Add(14, i + 1, new Textelement(OutputType.RTF, curPerson.PrimaerFirma.Land, string.Empty, 0, "000000000"));
          tb.Add(15, i + 1, new Textelement(OutputType.RTF, curPerson.PrimaerFirma.Fax, string.Empty, 0, "000000000"));

          // An extra-field cell is filled only when the contact has a value whose Typ equals that
          // column's type; otherwise the cell stays empty.
          for (int ii = 0; ii < ZusatzDatenCount(); ii++)
          {
						//herausfinden ob Person das Zusatzfeld hat. (Für jedes Feld eine Spalte, für jeden Kontakt eine Zeile
            var zd = curPerson.ZusatzDaten.FirstOrDefault(a => a.Typ == m_ZusatzData[ii]);
            if (zd != null)
            {
              tb.Add(16 + ii, i + 1, new Textelement(OutputType.RTF, zd.ZDValue, string.Empty, 0, "000000000"));
            }
          }
        }
      }
            
      // Both branches end here, so the source file is rewritten on every call with a non-null
      // contact list.
      WriteRTF(re, tb);
    }
    return leer;  //prüfung ob Kontakt versendet werden kann 
  }
  
  /// <summary>
  /// Fills the Betreff and Inhalt bookmarks only when the path does not end in "dot" (any case), so
  /// templates are left untouched; a path shorter than three characters makes Substring throw.
  /// </summary>
  [Localizable(false)]
  public void LetterTextInsert(string dokPath, string Text, string Betreff)
  {
    if (dokPath.Substring(dokPath.Length - 3, 3).ToLower() != "dot")
    {      
      if (m_word.SelectBookmark("Betreff"))
      {
        m_word.TypeText(Betreff);
      }
      if (m_word.SelectBookmark("Inhalt"))
      {
        m_word.TypeText(Text);
      }
    }
  }

  /// <summary>
  /// Reading LetterSourceFile here names the file if it was not named yet, so Data2Rtf or
  /// MakeTempRTF should have written it first for the merge to find data.
  /// </summary>
  [Localizable(false)]
  public void LetterVerbinden(bool fnew)
  {		
    // Briefe
		this.Word.MainDocumentType = Word.MainDocumentTypeEnum.wdFormLetters;
		this.Word.MailMergeOpenDataSource = LetterSourceFile;
    
    // Subject and Body are typed as plain text at their bookmarks, without the placeholder
    // replacement used for mails.
    if (this.Word.SelectBookmark("Betreff"))
    {
      this.Word.TypeText(Subject);
    }
    if (this.Word.SelectBookmark("Inhalt"))
    {
      this.Word.TypeText(Body);
    }

    // When fnew is set, each bookmark that exists gets a merge field; the second name must match
    // an RTF column header, e.g. bookmark "Ansprache" binds to the "BriefAnrede" column.
    if (fnew)
		{
      if (this.Word.SelectBookmark("Ansprache")) { this.Word.MailMergeFieldsAdd("Ansprache", "BriefAnrede"); }
      if (this.Word.SelectBookmark("Anrede")) { this.Word.MailMergeFieldsAdd("Anrede", "Anrede"); }
      if (this.Word.SelectBookmark("AdrAnrede")) { this.Word.MailMergeFieldsAdd("AdrAnrede", "AdrAnrede"); }
      if (this.Word.SelectBookmark("Nachname")) { this.Word.MailMergeFieldsAdd("Nachname", "Nachname"); }
      if (this.Word.SelectBookmark("Vorname")) { this.Word.MailMergeFieldsAdd("Vorname", "Vorname"); }
      if (this.Word.SelectBookmark("Faxnummer")) { this.Word.MailMergeFieldsAdd("Faxnummer", "Faxnummer"); }
      if (this.Word.SelectBookmark("Titel")) { this.Word.MailMergeFieldsAdd("Titel", "Titel"); }
      if (this.Word.SelectBookmark("Adresse")) { this.Word.MailMergeFieldsAdd("Adresse", "Adresse"); }
      if (this.Word.SelectBookmark("Name1")) { this.Word.MailMergeFieldsAdd("Name1", "Name1"); }
      if (this.Word.SelectBookmark("Name2")) { this.Word.MailMergeFieldsAdd("Name2", "Name2"); }
      if (this.Word.SelectBookmark("co")) { this.Word.MailMergeFieldsAdd("co", "co"); }
      if (this.Word.SelectBookmark("Strasse")) { this.Word.MailMergeFieldsAdd("Strasse", "Strasse"); }
      if (this.Word.SelectBookmark("Plz")) { this.Word.MailMergeFieldsAdd("Plz", "Plz"); }
      if (this.Word.SelectBookmark("Ort")) { this.Word.MailMergeFieldsAdd("Ort", "Ort"); }
      if (this.Word.SelectBookmark("Land")) { this.Word.MailMergeFieldsAdd("Land", "Land"); }
			if (this.Word.SelectBookmark("FaxPrimaerKontakt")) { this.Word.MailMergeFieldsAdd("FaxPrimaerKontakt", "FaxPrimaerKontakt"); }
      
    }

  }

  /// <summary>
  /// Builds the SMTP client and returns the result of Connect; the other sending methods rely on
  /// the client created here.
  /// </summary>
  public bool MailOK()
  {
    m_smtp = new Smtp(m_mail_Connection.SmtpServer);

    string[] userdomain;
    string username = string.Empty;
    string userdom = string.Empty;

    userdomain = m_mail_Connection.User.Split(new char[] { '\\' });

    if (userdomain.Length == 2)
    {
      userdom = userdomain[0];
      username = userdomain[1];
    }
    else
    {
      username = m_mail_Connection.User;
    }
    

    if (m_mail_Connection.Direct)
    {
      m_smtp.DeliveryMethodPlus = Smtp.sSmtpDeliveryMethodPlus.DirectSend;
    }
    else
    {
      m_smtp.DeliveryMethodPlus = Smtp.sSmtpDeliveryMethodPlus.NetworkDelivery;
    }
    // Credentials are set only for a non-empty user name; Password is used when it is not empty,
    // otherwise PasswordTmp.
    if (username.Length > 0)
    {
      if (m_mail_Connection.Password != string.Empty)
      {
        m_smtp.Credentials = new System.Net.NetworkCredential(username, m_mail_Connection.Password, userdom);
      }
      else
      {
        m_smtp.Credentials = new System.Net.NetworkCredential(username, m_mail_Connection.PasswordTmp, userdom);
      }
    }
    return m_smtp.Connect();
  }

  /// <summary>
  /// Always reports false.
  /// </summary>
  public bool FaxOK()
  {
    return false;
  }

  /// <summary>
  /// Sends the unmodified body and subject from the configured sender to itself, with the optional
  /// MailFile attached; it needs MailOK to have created the client.
  /// </summary>
  public bool SendTestMail()
		{
			MailMessage message = new MailMessage();
			message.From = new MailAddress(m_mail_Connection.From);            

			message.To.Add(new MailAddress(m_mail_Connection.From));		
			message.ReplyToList.Add(new MailAddress(m_mail_Connection.From));		

			if (m_MailFile.Length > 0)
			{
				message.Attachments.Add(new Attachment(m_MailFile));
			}
			message.Body = m_Body;
			message.Subject = m_Subject;
		
      return m_smtp.Send(message);			
		}

  /// <summary>
  /// Always reports false.
  /// </summary>
  public bool SendTestFax()
    {
      return false;
		}

  /// <summary>
  /// The address must contain "@" after at least one character, so "@host" or a leading "@"
  /// does not count as a mail address.
  /// </summary>
  private static bool HasMailAddress(ts_DataPersonal p)
  {
    return !String.IsNullOrEmpty(p.Mail) && p.Mail.IndexOf("@") > 0;
  }

  /// <summary>
  /// Stores a new record with the current subject and body and returns its SBID, or 0 when saving
  /// fails; Send links every note it writes to this id.
  /// </summary>
  private int SerienbriefeintragAnlegen()
  {
    var dalSB = new ts_DataSerienbrief_C(DataClasses.Global.ts_evt.aktConnection);
    var clsSB = dalSB.GetNew();

    clsSB.Betreff = Subject;
    clsSB.Body = Body;

    string msg;
    if (!clsSB.Save(out msg))
    {
      return 0;
    }
    return clsSB.SBID;
  }
  
  /// <summary>
  /// Placeholders are replaced only for bodies of at least 10 characters, e.g. a body of exactly
  /// "[lastname]" (10 characters) is still replaced. The lettersalutation placeholder takes
  /// Ansprache, while the merge column BriefAnrede takes AnsprachePrimaer.
  /// </summary>
  [Localizable(false)]
  private string ReplaceBody(string sBody, ts_DataPersonal p)
	{
    if (sBody.Length >= 10) //bug, wenn Text kürzer ist
    {
      sBody = sBody.Replace("[lastname]", p.Nachname);
      sBody = sBody.Replace("[firstname]", p.Vorname);
      sBody = sBody.Replace("[mailingadress]", p.Adresse);
      sBody = sBody.Replace("[academictitle]", p.Titel);
      sBody = sBody.Replace("[addresssalutation]", p.AnschriftAnrede );
      sBody = sBody.Replace("[fullsalutation]", p.Anrede);
      sBody = sBody.Replace("[lettersalutation]", p.Ansprache);
    }
    return sBody;
	}
  
  /// <summary>
  /// Returns the contacts that could not be delivered. Mails and both kinds of letter note are
  /// counted through AnzMail and AnzLetter, and AnzFax stays 0.
  /// </summary>
  public System.Collections.ArrayList Send(out int AnzMail, out int AnzFax, out int AnzLetter)
  {       
    var misssendListe = new System.Collections.ArrayList();    
    
    AnzLetter = 0;
    AnzFax = 0;
    AnzMail = 0;

    NotizDAL = new ts_DataPersNotiz_C(DataClasses.Global.ts_evt.aktConnection, -1);

    // The record is created before the loop, so it exists even when no contact is reached.
    int sbID = SerienbriefeintragAnlegen();

    for (int i = 0; i < m_DataClass.Length; i++)
    {      
	    // A contact without a mail address falls through to the letter and fax checks below.
	    if (m_mailen && HasMailAddress(m_DataClass[i]))
	    {
		      MailMessage message = new MailMessage(new MailAddress(m_mail_Connection.From), 
                                                        new MailAddress(m_DataClass[i].Mail));
                          
          message.From = new MailAddress(m_mail_Connection.From);            
        // A reply address is added only when one is configured.
        if (m_mail_Connection.Reply != string.Empty)
        {
          message.ReplyToList.Add(new MailAddress(m_mail_Connection.Reply));
        }
        
        Attachment att;
        if (m_MailFile.Length > 0)
        {		        
          // A new Base64 attachment is built for every message, so each mail carries its own copy
          // of MailFile.
          att = AttachmentHelper.CreateAttachment(m_MailFile, Path.GetFileName(m_MailFile), TransferEncoding.Base64);
          
          message.Attachments.Add(att);
        }

		    // Only the body is personalised; the subject is the same for all contacts.
		    message.Body = ReplaceBody(m_Body, m_DataClass[i]);			    
		    message.Subject = m_Subject;
                
        // A successful send records note type 6 and counts a mail; a failed send puts the contact
        // on the returned list without a note.
        if (m_smtp.Send(message))
        {			        

          NotizDAL.AddNotiz(m_DataClass[i], 6, m_Subject, message.Body, sbID);
	        AnzMail += 1;
        }
        else
        {
	        misssendListe.Add(m_DataClass[i]);
        }
      }
	    else if (!m_faxen || m_faxenISTletter || String.IsNullOrEmpty(m_DataClass[i].Fax))
	    {
		    // This block is reached when no mail went out, unless Faxen is on, FaxenISTletter is
		    // off and the contact has a fax; such a contact is neither counted nor returned. A
		    // fax-as-letter records note type 7, and a plain letter with an address records type
		    // 8.
		    if (m_faxenISTletter && !String.IsNullOrEmpty(m_DataClass[i].Fax))
		    {			    
			    NotizDAL.AddNotiz(m_DataClass[i], 7, m_Subject, m_Body, sbID);
			    AnzLetter += 1;
		    }
		    else if (m_doLetter && !m_faxenISTletter && !String.IsNullOrEmpty(m_DataClass[i].Adresse))
		    {				    
		      NotizDAL.AddNotiz(m_DataClass[i], 8, m_Subject, m_Body, sbID);
		      AnzLetter += 1;
		    }
		    else
		    {		  	    
		      // Contacts that fit no channel are returned to the caller.
		      misssendListe.Add(m_DataClass[i]);
		    }
		    
      }
    }
	  
    // The client is only used in the mail branch, so it is closed only when mailing was enabled.
    if (m_mailen)
    {
      m_smtp.Quit();
    }

    return misssendListe;
  }

	#endregion public Funktions/Methods
  }
}
