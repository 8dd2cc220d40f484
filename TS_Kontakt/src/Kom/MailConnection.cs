/*
 * Holds the mail and fax connection settings and the save and template folders. The constructor
 * loads them from the "MailingConfig" settings section, and Save writes them back one key at a
 * time. The constructor matches stored keys without regard to case and routes each one to its
 * property. Save writes fixed key names, and SaveProp either updates the matching record or
 * creates a new one. Both folder properties store the system temp path as the marker "<temp>", so
 * the saved value resolves to whatever the temp path is when it is read.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.IO;
using Jalbeno.DataClasses;

namespace Jalbeno.Kontakt.Kom
{
	public class MailConnection
	{
		private string smtpServer = string.Empty;
		private string user = string.Empty;
		private string password = string.Empty;
		private string passwordTmp = string.Empty;
		private bool direct;
		private string from = string.Empty;
		private string fromGlobal = string.Empty;
		private string reply = string.Empty;
		private string faxServer = string.Empty;
		private string faxAbsNr = string.Empty;
		private string faxAbsName = string.Empty;
		/// <summary>
		/// Raw stored value, which may hold the "&lt;temp&gt;" marker; only the FolderSave getter
		/// resolves it back to a path.
		/// </summary>
		private string folderSave = string.Empty;
		/// <summary>
		/// "&lt;temp&gt;" stands for the system temp path at save time; reading it gives the
		/// current temp path, and an empty value gives "C:\".
		/// </summary>
		public string FolderSave 
		{ 
			get
			{ 
			  if(folderSave == "<temp>")
			    return Path.GetTempPath();
			  if(folderSave == string.Empty)
			    return "C:\\";
			  
			  return folderSave; 
			}
			set 
			{
				// Only an exact match with Path.GetTempPath(), which ends with a separator,
				// becomes the marker; the same path without its trailing backslash is stored as
				// given.
				if(value == Path.GetTempPath())
					folderSave = "<temp>";
				else
					folderSave = value; 
			}
		}
		private string folderTemplate = string.Empty;
		public string FolderTemplate 
		{ 
			get
			{ 
			  // Unlike FolderSave, the "<temp>" marker is not resolved to the temp path here; it
			  // reads as "C:\" just like an empty value.
			  if(folderTemplate == "<temp>" || folderTemplate == string.Empty)
			    return "C:\\";
			  
			  return folderTemplate; 
			}
			set
			{
				if(value == Path.GetTempPath())
					folderTemplate = "<temp>";
				else
					folderTemplate = value; 
			}
		}

    public string FaxServer
    {
      get { return faxServer; }
      set { faxServer = value; }
    }

    public string FaxAbsNr
    {
      get { return faxAbsNr; }
      set { faxAbsNr = value; }
    }

    public string FaxAbsName
    {
      get { return faxAbsName; }
      set { faxAbsName = value; }
    }

		/// <summary>
		/// Reads every entry of the "MailingConfig" section and compares keys lower-cased, so
		/// "smtpServer" and "SMTPSERVER" both set SmtpServer. Unknown keys are skipped, and a later
		/// duplicate key overwrites an earlier one.
		/// </summary>
		public MailConnection()
      {
          var sets = new ts_DataSetting_C("MailingConfig").ToArray();

          for(int i = 0; i < sets.Length; i++) {
              switch(sets[i].Key.ToLower()) {
                  case "smtpserver":
                      SmtpServer = sets[i].Wert;
                      continue;
                  case "user":
                      User = sets[i].Wert;
                      continue;
                  case "password":
                      Password = sets[i].Wert;
                      continue;
                  // The stored "from" entry fills FromGlobal; From and PasswordTmp are neither
                  // loaded here nor written by Save.
                  case "from":
                      FromGlobal = sets[i].Wert;
                      continue;
                  case "reply":
                      Reply = sets[i].Wert;
                      continue;
                  case "direct":
                      // Convert.ToBoolean accepts only "True" or "False" in any case, so any other
                      // stored text throws a FormatException and construction fails.
                      Direct = Convert.ToBoolean(sets[i].Wert);
                      continue;
                  case "faxserver":
                      FaxServer = sets[i].Wert;
                      continue;
                  case "faxabsnr":
                      FaxAbsNr = sets[i].Wert;
                      continue;
                  case "faxabsname":
                      FaxAbsName = sets[i].Wert;
                      continue;
                  case "foldersave":
                      // Assigned to the field and not the setter, so a stored literal path equal
                      // to the current temp path is kept as written instead of turning into
                      // "<temp>".
                      folderSave = sets[i].Wert;
                      continue;
                  case "foldertemplate":
                      FolderTemplate = sets[i].Wert;
                      continue;
              }
          }
      }

		/// <summary>
		/// Writes each setting as its own record, calling Save once per key. Direct is written as
		/// "True" or "False", which the constructor reads back with Convert.ToBoolean.
		/// </summary>
		[Localizable(false)]
		public void Save()
		{
			var ds = new ts_DataSetting_C("MailingConfig");

			SaveProp(ds,"smtpServer",SmtpServer);
			SaveProp(ds,"user",User);
			SaveProp(ds,"password",Password);
			SaveProp(ds,"from",FromGlobal);
			SaveProp(ds,"reply",Reply);
			SaveProp(ds,"direct",Direct.ToString());
   SaveProp(ds,"faxserver",FaxServer);
   SaveProp(ds,"faxAbsNr",FaxAbsNr);
   SaveProp(ds,"faxAbsName",FaxAbsName);
			// Written from the field so "<temp>" is saved as a marker, not the path the getter
			// returns.
			SaveProp(ds,"foldersave",folderSave);
			// Written through the getter, so an empty or "<temp>" template folder is stored as
			// "C:\".
			SaveProp(ds,"folderTemplate",FolderTemplate);
				
		}
		
		/// <summary>
		/// Matches the key exactly, including case, while the constructor ignores case. With no
		/// match a new record from GetNew() is filled; otherwise only the first match is updated.
		/// The text returned through Save's out parameter is discarded.
		/// </summary>
		[Localizable(false)]
		private void SaveProp(ts_DataSetting_C ds,string Prop, string Value)
		{
			var sets = ds.Where(s => s.Key == Prop).ToArray();
			
			ts_DataSetting set;
			
			if(sets.Length == 0)
				set = ds.GetNew();
			else
				set = sets[0];
			
			set.Section = "MailingConfig";
			set.Key = Prop;
			set.Wert = Value;
			
			string n;
			set.Save(out n);
		}

		public string User
		{
			get { return user; }
			set { user = value; }
		}

		public string Password
		{
			get { return password; }
			set { password = value; }
		}
		public string PasswordTmp
		{
			get { return passwordTmp; }
			set { passwordTmp = value; }
		}
		
		public bool Direct
		{
			get { return direct; }
			set { direct = value; }
		}


		public string From
		{
			get { return from; }
			set { from = value; }
		}

		public string FromGlobal
		{
			get { return fromGlobal; }
			set { fromGlobal = value; }
		}

		public string Reply
		{
			get { return reply; }
			set { reply = value; }
		}
		
		public string SmtpServer
		{
			get { return smtpServer; }
			set { smtpServer = value; }
		}
	}
}
