using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Jalbeno.Update.Core
{
	/// <summary>
	/// Updates the program from an update location: the URL (or file path) names an XML manifest
	/// &lt;Update Version="1.2.3.4" Setup="setup.exe"/&gt;. When its version is newer than the running
	/// program, the setup (relative to the manifest) is downloaded with the DownloadDialog and started, and
	/// the program ends so the setup can replace it.
	/// </summary>
	public class UpdateController
	{
		private readonly string m_updateUrl;

		public UpdateController(string updateUrl)
		{
			m_updateUrl = updateUrl;
		}

		/// <summary>Compares with the assembly version of the program when true, else with its file version.</summary>
		public bool UseAssemblyVersion { get; set; }

		public void DoUpdate()
		{
			XmlDocument document = new XmlDocument();
			document.Load(m_updateUrl);
			XmlElement manifest = document.DocumentElement;
			Version available = new Version(manifest.GetAttribute("Version"));

			Assembly program = Assembly.GetEntryAssembly();
			Version current = UseAssemblyVersion
				? program.GetName().Version
				: new Version(FileVersionInfo.GetVersionInfo(program.Location).FileVersion);

			if (available <= current)
			{
				return;
			}

			string setup = new Uri(new Uri(Path.IsPathRooted(m_updateUrl) ? Path.GetFullPath(m_updateUrl) : m_updateUrl), manifest.GetAttribute("Setup")).AbsoluteUri;
			string destination = Path.Combine(Path.GetTempPath(), "jalbeno");
			Directory.CreateDirectory(destination);

			if (DownloadDialog.DownloadFile(new[] { setup }, destination) != DialogResult.OK)
			{
				return;
			}

			Process.Start(Path.Combine(destination, Path.GetFileName(new Uri(setup).LocalPath)));
			Environment.Exit(0);
		}
	}
}
